/*
 * Provides event handlers for a WPF resource dictionary that make text boxes behave as numeric
 * input fields, plus helpers for ribbon text boxes and list items. When a box gains focus it
 * selects all its text and stores the current value in the shared main view model's TbOldValue.
 * TextBox_PreviewKeyDown then filters keys and restores TbOldValue on Escape, so that value must
 * belong to the box being edited. KeyDownHandler turns Return and Tab into focus moves. The ribbon
 * and list handlers refill empty text, set a Boolean view-model property, or select a row and run
 * VerankerungstiefeAction.
 */
using SharedLib;
using AnchorDesign.Actions;
using AnchorDesign.Backend;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;

namespace AnchorDesign.View.Styles
{
    public partial class ApplicationStyles_Brivedex : ResourceDictionary
    {
        /// <summary>
        /// Read once when the type is initialised from the current thread culture, keeping only the
        /// first character of the decimal separator; a later culture change does not update it.
        /// </summary>
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                // Alten Wert im Property speichern, wird in der Methode TextBox_PreviewKeyDown verwendet
                sharedMainWindow.mainViewModel.TbOldValue = tb.Text;

                tb.SelectAll();
            }
        }
        /// <summary>
        /// Normalises the text with getZahl before storing it as the old value, so Escape restores
        /// the normalised form and not the raw input.
        /// </summary>
        private void SelectAllNumber(object sender, RoutedEventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                // Den Text als Zahl aufbereiten und neu setzen
                tb.Text = getZahl(tb.Text);

                // Wert im Property speichern, wird in der Methode TextBox_PreviewKeyDown verwendet
                sharedMainWindow.mainViewModel.TbOldValue = tb.Text;

                tb.SelectAll();
            }
        }
        /// <summary>
        /// Converts text to a number string: text that parses as a double comes back reformatted,
        /// and otherwise only the digits and separators are kept.
        /// </summary>
        private string getZahl(string text)
        {
            // Null or empty input gives an empty string rather than "0".
            if (text == null || text.Equals("")) return "";

            // ToString uses the current culture, so a parsed value comes back with the culture's
            // own decimal separator.
            if (Double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double dbl))
                return dbl.ToString() ?? "";
            string sZahl = "";
            char[] aZeichen = text.ToCharArray();
            int start = 0;
            // Only a leading minus is kept; a minus anywhere else is dropped by the loop.
            if (text.StartsWith("-"))
            {
                sZahl = "-";
                start = 1;
            }
            // Worked example: "-3x4" fails to parse, so the result starts with "-" and keeps '3'
            // and '4', giving "-34"; letters and spaces are skipped.
            for (int i = start; i < aZeichen.Length; i++)
            {
                char c = aZeichen[i];
                // The non-short-circuit | evaluates every comparison but gives the same result as
                // ||.
                if ((c >= '0' && c <= '9') |
                    c == ',' | c == '.')
                {
                    // ggf. Dezimaltrenner korrigieren
                    if (c == '.' | c == ',')
                    {
                        // Both '.' and ',' become cultureSeparator, so with a comma culture "a1.5"
                        // becomes "1,5".
                        sZahl += cultureSeparator.ToString();
                    }
                    else sZahl += c.ToString();
                }
            }

            return sZahl;
        }
        /// <summary>
        /// On the first click into an unfocused box, the click is marked handled and the box is
        /// only focused, so the caret is not placed and the select-all done on focus stays in
        /// place.
        /// </summary>
        private void SelectivelyIgnoreMouseButton(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // find the clicked TextBox
            var tb = sender as TextBox;
            if (tb != null)
            {
                if (!tb.IsKeyboardFocusWithin)
                {
                    // if the TextBox is not yet focused, give it the focus and
                    // stop further processing of this click event.
                    e.Handled = true;
                    tb.Focus();
                }
            }
        }
        /// <summary>
        /// Accepts or rejects each key through e.Handled; Handled = true means the key never
        /// reaches the box.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var k = e.Key;

            if ((e.Key == Key.Return) || (e.Key == Key.Tab))
            {
                // An empty box is filled with "0" before Return or Tab leaves it; the key itself
                // is not handled, so KeyDownHandler still moves the focus.
                if (((TextBox)sender).Text == "")
                {
                    ((TextBox)sender).Text = "0";
                }
            }
            else if (e.Key == Key.Escape)
            {
                ((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
                ((TextBox)sender).SelectAll();
                e.Handled = true;
            }
            else if ((e.Key == Key.OemComma) || (e.Key == Key.Decimal) || (e.Key == Key.OemPeriod))
            {
                int index;
                // The selection is removed first, so a typed separator replaces the selected text
                // the way a normal key would.
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).SelectedText = "";
                }
                index = ((TextBox)sender).SelectionStart;
                // Only one separator is allowed; a second one is swallowed.
                if (((TextBox)sender).Text.Contains(cultureSeparator))
                {
                    e.Handled = true; // Komma nicht erlauben, steht schon da
                }
                else
                {
                    // The key is always swallowed and cultureSeparator is inserted by hand, so
                    // '.', ',' and the numpad decimal all give the culture's separator. Example:
                    // "12" with the caret at 1 becomes "1,2" with the caret at 2.
                    e.Handled = true; // und Komma hinzufügen
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(index, cultureSeparator.ToString() ?? "");
                    ((TextBox)sender).SelectionStart = index + 1;
                }
            }
            else if ((k == Key.OemMinus) || (k == Key.Subtract))
            {
                int index;
                // The selection is cleared even when the minus key is rejected afterwards.
                if (((TextBox)sender).SelectedText != "")
                {
                    ((TextBox)sender).SelectedText = "";
                }
                index = ((TextBox)sender).SelectionStart;
                // The box named TB_alphaSus never accepts a minus.
                if (((TextBox)sender).Name == "TB_alphaSus")
                {
                    e.Handled = true;
                }
                else
                {
                    // Only one minus is allowed; its position is not checked, so it is inserted
                    // wherever the caret is.
                    if (((TextBox)sender).Text.Contains("-"))
                    {
                        e.Handled = true; 
                    }
                    else e.Handled = false; // - hinzufügen Richtung zu negativ
                }
            }
            else if ((((int)k >= (int)Key.D0) && ((int)k <= (int)Key.D9) && e.KeyboardDevice.Modifiers == ModifierKeys.None) |
                (((int)k >= (int)Key.NumPad0) && ((int)k <= (int)Key.NumPad9)) |
                (e.Key == Key.Tab) | (e.Key == Key.Return) | (e.Key == Key.Back) | (e.Key == Key.Delete) | (e.Key == Key.Left) | (e.Key == Key.Right) |
                (e.Key == Key.Right) | (e.Key == Key.Right) | (e.Key == Key.Home) | (e.Key == Key.End))
            {
                // Top-row digits pass only with no modifier keys, which blocks shifted symbols,
                // while numpad digits and editing and navigation keys always pass.
                e.Handled = false;
                // und weiter
            }
            else
            {
                // Letters and every other key are blocked.
                e.Handled = true;   // alles andere nicht anzeigen
            }
        }
        /// <summary>
        /// Return or Tab moves focus to the next element, and with Shift to the previous one;
        /// handling the key stops the default Tab navigation from moving the focus a second time.
        /// </summary>
        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            var element = e.OriginalSource as UIElement;
            // Falls Shift und Return dann eine Position nach oben
            if ((e.Key == Key.Return) || (e.Key == Key.Tab))
            {
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    e.Handled = true;
                    element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    return;
                }
            }
            // ansonsten eins runter
            if ((e.Key == Key.Return) || (e.Key == Key.Tab))
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        private void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            RibbonTextBox ctrl = sender as RibbonTextBox;
            if (ctrl != null)
            {
                // CommandParameter must hold the name of a view-model property as a string; on
                // focus, a Boolean property of that name is set to true.
                if (ctrl.CommandParameter != null)
                {
                    PropertyInfo[] propInfo = sharedMainWindow.mainViewModel.GetType().GetProperties();
                    PropertyInfo prop;
                    prop = sharedMainWindow.mainViewModel.GetType().GetProperty((string)ctrl.CommandParameter);
                    if (prop != null)
                    {
                        Type t = prop.PropertyType;
                        // The check compares the type's name as text, not the type itself.
                        if (t.ToString().Contains("System.Boolean"))
                        {
                            bool b = (bool)prop.GetValue(sharedMainWindow.mainViewModel);
                            prop.SetValue(sharedMainWindow.mainViewModel, true);
                        }
                    }
                }
            }
        }
        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clicking or tabbing into a row selects it and reruns VerankerungstiefeAction, but
            // only when the row's Id differs from the current selection, so refocusing the
            // selected row does nothing.
            if (sender is ListViewItem item)
            {
                if (item.DataContext is Einwirkungen einwirkung && einwirkung != null)
                {
                    // The ?. lets the comparison run even when no Einwirkungen is selected yet.
                    if (einwirkung.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
                    {
                        item.IsSelected = true;
                        (new VerankerungstiefeAction()).Execute(null);
                    }
                }
            }
        }
        /// <summary>
        /// Same logic as ListViewItem_GotFocus, but it accepts any ListBoxItem and reads
        /// SelectedEinwirkungen.Id without a null check.
        /// </summary>
        private void ListViewItem_GotFocus_Orig(object sender, RoutedEventArgs e)
        {
            ListBoxItem item = sender as ListBoxItem;
            Einwirkungen einwirkung = item?.DataContext as Einwirkungen;
            if (einwirkung != null)
            {
                if (einwirkung.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
                {
                    item.IsSelected = true;
                    (new VerankerungstiefeAction()).Execute(null);
                }
            }
        }
        private void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            RibbonTextBox ctrl = sender as RibbonTextBox;
            if (ctrl != null)
            {
                if (ctrl.Name == "tb_scale")
                {
                    if (ctrl.Text == "")
                    {
                        // An emptied scale box shows the current Skalierung again; for example,
                        // 100 becomes "100.0 %".
                        ctrl.Text = sharedMainWindow.mainViewModel.Skalierung.ToString("0.0") + " %";
                    }
                }
                else
                {
                    if (ctrl.Text == "")
                    {
                        ctrl.Text = "0";
                    }
                }
            }
        }
        /// <summary>
        /// An emptied ribbon box is refilled with the selected Einwirkungen's KombiName, or left
        /// empty when nothing is selected.
        /// </summary>
        private void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {

            RibbonTextBox ctrl = sender as RibbonTextBox;
            if (ctrl != null)
            {
                if (ctrl.Text == "")
                {
                    ctrl.Text = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName ?? "";
                }
            }
        }
    }
}
