/*
 * Code-behind for a styles resource dictionary whose event handlers make text boxes act as numeric
 * fields and ribbon text boxes refill themselves when left empty. When a box gets focus, its text
 * is stored in the shared main view model's TbOldValue, which Escape later restores.
 * PreviewKeyDown lets through only digits, editing keys, one culture decimal separator and one
 * minus. KeyDownHandler turns Return and Tab into focus moves. The focus handlers for list items
 * and ribbon boxes change selection or view-model state through sharedMainWindow.mainViewModel.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using SharedLib;
using AnchorDesign.Actions;
using AnchorDesign.Backend;

namespace AnchorDesign.View.Styles
{
    /// <summary>
    /// Interaktionslogik für ApplicationStyles_SELRANEX.xaml
    /// </summary>
    public partial class ApplicationStyles_SELRANEX : ResourceDictionary
    {
        /// <summary>
        /// Read once from the current thread's culture when the type is initialized, so a later
        /// culture change is not picked up; for example ',' under de-DE or '.' under en-US.
        /// </summary>
        private static char cultureSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

        /// <summary>
        /// Saves the current text as the value Escape restores, then selects all of it so typing
        /// replaces it.
        /// </summary>
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox tb)
            {
                sharedMainWindow.mainViewModel.TbOldValue = tb.Text;
                tb.SelectAll();
            }
        }

        private void SelectAllNumber (object sender, RoutedEventArgs e) {
            if (sender is TextBox tb) {
                // The text is normalized before it is saved, so Escape restores the normalized
                // form.
                tb.Text = getZahl (tb.Text);
                sharedMainWindow.mainViewModel.TbOldValue = tb.Text;
                tb.SelectAll ();
            }
        }

        /// <summary>
        /// Returns "" for null or empty text. If the current culture parses the text as a number,
        /// that number is reformatted. Otherwise the text is filtered character by character.
        /// </summary>
        private string getZahl (string text) {
            if (text == null || text.Equals (""))
                return "";

            if (double.TryParse (text, NumberStyles.Any, CultureInfo.CurrentCulture, out double x))
                return x.ToString () ?? "";

            string retVal = "";
            char [] arrChar = text.ToCharArray ();
            int i = 0;
            if (text.StartsWith ("-")) {
                retVal = "-";
                i = 1;
            }
            // This filter drops everything except digits and separators, and it drops any '-'
            // after the first character. Each '.' or ',' becomes cultureSeparator, so "-12a.5"
            // under de-DE gives "-12,5".
            for ( ; i < arrChar.Length ; i++) {
                char obj = arrChar [i];
                if ((obj >= '0' && obj <= '9') || obj == ',' || obj == '.') {
                    if (obj == '.' || obj == ',')
                        retVal += cultureSeparator.ToString ();
                    else
                        retVal += obj.ToString ();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Swallows the click that focuses an unfocused box, so the click does not move the caret
        /// or undo the select-all done on focus.
        /// </summary>
        void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            if (sender is TextBox tb && !tb.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                tb.Focus();
            }
        }

        /// <summary>
        /// Runs before the text changes, so setting Handled keeps the key out of the box.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var k = e.Key;

            // Return and Tab are left unhandled so they still reach KeyDownHandler. An empty box
            // becomes "0" first.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                var tp = (TextBox)sender;
                if (tp.Text == "")
                {
                    tp.Text = "0";
                    return;
                }
                return;
            }
            else if (e.Key == Key.Escape)
            {
                ((TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;
                ((TextBox)sender).SelectAll();
                // Restores the text saved when the box got focus.
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                // Any selection is removed before the separator check. For example, with "12,5"
                // and "2,5" selected, pressing '.' leaves "1", and then "1," with the caret at 2.
                if (((TextBox)sender).SelectedText != "")
                    ((TextBox)sender).SelectedText = "";
                var i = ((TextBox)sender).SelectionStart;
                // Allows only one decimal separator in the box.
                if (((TextBox)sender).Text.Contains(cultureSeparator))
                {
                    e.Handled = true;
                    return;
                }
                // The typed character is suppressed and cultureSeparator is inserted at the caret
                // instead, so both '.' and ',' keys give the culture's separator.
                e.Handled = true;
                ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(i, cultureSeparator.ToString());
                ((TextBox)sender).SelectionStart = i + 1;
                return;
            }
            else if(k == Key.OemMinus || k == Key.Subtract) { 
                if (((TextBox)sender).SelectedText != "")
                    ((TextBox)sender).SelectedText = "";
                var i = ((TextBox)sender).SelectionStart;
                // This named box never accepts a minus.
                if (((TextBox)sender).Name == "TB_alphaSus")
                {
                    e.Handled = true;
                    return;
                }

                // Allows only one minus. Its position is not checked, so it is typed wherever the
                // caret is.
                if (((TextBox)sender).Text.Contains("-"))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
                return;
            }
            else if (k >= Key.D0 && k <= Key.D9 && e.KeyboardDevice.Modifiers == ModifierKeys.None || k >= Key.NumPad0 && k <= Key.NumPad9
                    || k == Key.Tab || k == Key.Return || k == Key.Back || k == Key.Delete || k == Key.Left || k == Key.Right
                    || k == Key.Right || k == Key.Right || k == Key.Home || k == Key.End)
            {
                // Because && binds tighter than ||, the no-modifier condition applies only to the
                // top-row digits. Numpad digits and the editing and navigation keys pass with any
                // modifiers.
                e.Handled = false;
                return;
            }
            // Every other key is blocked.
            e.Handled = true;
        }

        /// <summary>
        /// Uses the event's original source as the element to move focus from.
        /// </summary>
        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            var element = e.OriginalSource as UIElement;
            var newLineTextBox = sender is FrameworkElement frameworkElement 
                                    && frameworkElement.Name == "txtOhneEnterSprung";

            if (e.Key == Key.Return || e.Key == Key.Tab)
            { 
                // Shift with Return or Tab moves focus backwards.
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    e.Handled = true;
                    element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    return;
                }
            }
            // The box with this name keeps focus on Return or Tab and does not move forward.
            if (newLineTextBox == true)
            {
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                    e.Handled = true;
                    return;
                }
            }

            // Any other Return or Tab moves focus to the next element.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {               
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is RibbonTextBox rtb)
            {
                if (rtb.CommandParameter != null)
                {
                    PropertyInfo[] x = sharedMainWindow.mainViewModel.GetType().GetProperties();

                    // CommandParameter names a view-model property. Nothing happens if no property
                    // has that name.
                    var pi = sharedMainWindow.mainViewModel.GetType().GetProperty((string)rtb.CommandParameter);
                    if (pi != null)
                    {
                        Type type = pi.PropertyType;
                        string test = type.ToString();

                        // Only a Boolean property is changed, and it is set to true on every
                        // focus.
                        if (test.Contains(@"System.Boolean"))
                        {
                            var y = (bool)pi.GetValue(sharedMainWindow.mainViewModel);
                            pi.SetValue(sharedMainWindow.mainViewModel, true);
                        }
                    }
                }
            }
        }

        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is ListViewItem lbi)
            {
                if (lbi.DataContext is Einwirkungen info)
                {
                    var x = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen;
                    // The ?. allows for no current selection. Focusing the already selected item
                    // does not run the action again.
                    if (info.Id != x?.Id)
                    {
                        lbi.IsSelected = true;
                        new VerankerungstiefeAction().Execute(null);
                    }
                }
            }
        }
        /// <summary>
        /// Same as the handler above, but it matches any ListBoxItem, which includes ListViewItem.
        /// </summary>
        private void ListViewItem_GotFocus_Orig(object sender, RoutedEventArgs e)
        {
            var lbi = sender as ListBoxItem;
            if (lbi?.DataContext is Einwirkungen info)
            {
                if (info.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
                {
                    lbi.IsSelected = true;
                    new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        private void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is RibbonTextBox rtb)
            {
                if (rtb.Name == "tb_scale")
                {
                    if (rtb.Text == "")
                    {
                        // An empty scale box is refilled from Skalierung with one decimal place.
                        // For example, 100 gives "100.0 %" under en-US.
                        rtb.Text = sharedMainWindow.mainViewModel.Skalierung.ToString("0.0") + " %";
                    }
                }
                else
                {
                    if (rtb.Text == "")
                        rtb.Text = "0";
                }
            }
        }

        private void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is RibbonTextBox rtb)
            {
                // An empty box shows the selected Einwirkungen's KombiName, or stays empty when
                // nothing is selected.
                if (rtb.Text == "")
                    rtb.Text = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName ?? "";
            }
        }

    }
}
