/*
 * Handlers for text boxes, ribbon text boxes and list items that keep numeric input in a plain,
 * single-separator form and fill in defaults when a field is left empty. When a box gets focus,
 * its text is saved in the main view model's TbOldValue and selected. The key filter restores that
 * saved text on Escape, and another handler moves focus on Enter or Tab. Decimal input always uses
 * cultureSeparator, which is read once from the current thread culture when the type is first
 * used. Ribbon and list handlers write back to the main view model, switch a boolean property by
 * name or select a load case and run its action.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Threading;
using System.Globalization;
using System.Linq;
using AnchorDesign.Backend;
using AnchorDesign.Actions;

namespace AnchorDesign.View.Styles
{
    public partial class ApplicationStyles_Qrail
    {
        #region Selectors

        /// <summary>
        /// Only the first character of the culture's decimal separator is kept, so a comma or
        /// period typed into a box is turned into this character.
        /// </summary>
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];


        #region textbox

        /// <summary>
        /// The saved text is what TextBox_PreviewKeyDown puts back when Escape is pressed.
        /// </summary>
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.TextBox textBox) {
                // store old value. because if escape is pressed, oldValue is replaced by correct one.
                SharedLib.sharedMainWindow.mainViewModel.TbOldValue = textBox.Text;
                textBox.SelectAll();
            }
        }
        /// <summary>
        /// The text is cleaned to a bare number before it is saved as the Escape value, so Escape
        /// brings back the cleaned number and not the formatted display.
        /// </summary>
        private void SelectAllNumber(object sender, RoutedEventArgs e)
        {
            if (sender is System.Windows.Controls.TextBox textBox) {
                // get number without brackets
                textBox.Text = getZahl(textBox.Text);
                // store old value. because if escape is pressed, oldValue is replaced by correct one.
                SharedLib.sharedMainWindow.mainViewModel.TbOldValue = textBox.Text;
                textBox.SelectAll();
            }
        }

        // get string of number without alpha chars.
        private string getZahl(string text)
        {
            if((text == null) || text.Equals(""))
            {
                return "";
            }

            double dVal;
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out dVal))
            {
                return dVal.ToString();
            }

            // other calc
            string returnVal = "";
            char[] charArray = text.ToCharArray();
            int startIndex = 0;
            if (text.StartsWith("-")) {
                returnVal = "-";
                startIndex = 1;
            }
            for (int i = startIndex; i < charArray.Length; ++i) {
                char c = charArray[i];
                if ((c >= '0' && c <= '9') || c == ',' || c == '.') {
                    if (c == '.' || c == ',')
                        returnVal += cultureSeparator;
                    else
                        returnVal += c;
                }
            }

            return returnVal;
        }

        /// <summary>
        /// A click on a box that does not have focus is marked handled, so the caret is not placed
        /// at the click point. The box is focused instead, which keeps the focus handlers'
        /// select-all in place.
        /// </summary>
        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            if (sender is System.Windows.Controls.TextBox textBox) {
                if (!textBox.IsKeyboardFocusWithin) {
                    e.Handled = true;
                    textBox.Focus();
                }
            }
        }


        /// <summary>
        /// Empty text becomes "0" on Return or Tab. The key is not marked handled, so it still
        /// reaches KeyDownHandler and focus moves on.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key;
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                if(((System.Windows.Controls.TextBox)(sender)).Text == "")
                {
                    ((System.Windows.Controls.TextBox)(sender)).Text = "0";
                    return;
                }
                return;
            }
            else if (e.Key == Key.Escape)
            {
                ((System.Windows.Controls.TextBox)(sender)).Text = SharedLib.sharedMainWindow.mainViewModel.TbOldValue;
                ((System.Windows.Controls.TextBox)(sender)).SelectAll();
                // Handled so the Escape key does not reach any other handler after the saved text
                // is restored.
                e.Handled = true;
                return;
            }
            else if ((e.Key == Key.OemComma
                || e.Key == Key.Decimal
                || e.Key == Key.OemPeriod))
            {
                // clear value
                if (((System.Windows.Controls.TextBox)(sender)).SelectedText != "")
                {
                    ((System.Windows.Controls.TextBox)(sender)).SelectedText = "";
                }
                // Get cursor selection index, move cursor to one further, reinsert separator
                int iPos = ((System.Windows.Controls.TextBox)(sender)).SelectionStart;

                // separator is allowed only once
                if (((System.Windows.Controls.TextBox)(sender)).Text.Contains(cultureSeparator))
                {
                    // A second separator is swallowed. The deleted selection is not restored.
                    e.Handled = true;
                    return;
                }

                // The key is always handled here and the culture separator is inserted by hand.
                // For example, with a ',' culture and the caret after "12", pressing '.' gives
                // "12," with the caret at 3.
                e.Handled = true;
                ((System.Windows.Controls.TextBox)(sender)).Text = ((System.Windows.Controls.TextBox)(sender)).Text.Insert(iPos, cultureSeparator.ToString());
                ((System.Windows.Controls.TextBox)(sender)).SelectionStart = iPos + 1;
                return;
            }
            else if (key == Key.OemMinus
                || key == Key.Subtract)
            {
                // clear value
                if (((System.Windows.Controls.TextBox)(sender)).SelectedText != "")
                {
                    ((System.Windows.Controls.TextBox)(sender)).SelectedText = "";
                }
                // Get cursor selection index
                int iPos = ((System.Windows.Controls.TextBox)(sender)).SelectionStart;

                // if minus is at this textbox is not allowed
                if(((System.Windows.Controls.TextBox) (sender)).Name == "TB_alphaSus")
                {
                    // Negative values are refused for this one box by name.
                    e.Handled = true;
                    return;
                }
                // handle already existing minus
                if (((System.Windows.Controls.TextBox)(sender)).Text.Contains("-"))
                {
                    // At most one minus sign is allowed. Its position is not checked.
                    e.Handled = true;
                    return;
                }
                // An allowed minus is left unhandled, so the text box inserts the typed character
                // itself.
                e.Handled = false;
                return;
            }
            else if((key >= Key.NumPad0 && key <= Key.NumPad9) 
                     || (key >= Key.D0 && key <= Key.D9 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
                     || (key == Key.Tab)
                     || (key == Key.Return)
                     || (key == Key.Back)
                     || (key == Key.Delete)
                     || (key == Key.Left)
                     || (key == Key.Right)
                     || (key == Key.Home)
                     || (key == Key.End)
                    )
            {
                // Top-row digits pass only with no modifier keys, which blocks the Shift symbols
                // on those keys. Numpad digits, editing keys and the arrow keys pass as well.
                e.Handled = false;
                return;

            }
            // Any other key is swallowed, including letters, Up and Down, and Ctrl shortcuts.
            e.Handled = true;
        }

        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            UIElement uiElement = e.OriginalSource as UIElement;

            // Key.Enter and Key.Return are the same enum value. With Shift, focus steps back to
            // the previous element instead of forward.
            if ((e.Key == Key.Enter || e.Key == Key.Return || e.Key == Key.Tab) && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                e.Handled = true;
                uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            }
            else if (e.Key == Key.Enter || e.Key == Key.Return || e.Key == Key.Tab)
            {
                e.Handled = true;
                uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        
        /// <summary>
        /// CommandParameter holds the name of a property on the main view model. If that property
        /// is a Boolean, it is set to true when the ribbon box gets focus. Other property types are
        /// left unchanged.
        /// </summary>
        private void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is RibbonTextBox box) {
                if (box.CommandParameter != null) {
                    PropertyInfo[] pInfo = SharedLib.sharedMainWindow.mainViewModel.GetType().GetProperties();
                    PropertyInfo pi = SharedLib.sharedMainWindow.mainViewModel.GetType().GetProperty((string)box.CommandParameter);
                    if (pi != null) {
                        Type propType = pi.PropertyType;
                        if (propType.ToString().Contains("System.Boolean")) {
                            bool bakBool = (bool)pi.GetValue(SharedLib.sharedMainWindow.mainViewModel);
                            pi.SetValue(SharedLib.sharedMainWindow.mainViewModel, true);
                        }
                    }
                }
            }
        }
        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // The Einwirkungen item is selected and VerankerungstiefeAction runs only when the
            // focused item's Id differs from the current selection. Focusing the already selected
            // item again does not rerun the action. The null-conditional lets the first selection
            // go through when nothing is selected yet.
            if (sender is ListViewItem listBoxItem) {
                if (listBoxItem.DataContext is Einwirkungen einwirkung) {
                    if (einwirkung.Id != SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id) {
                        listBoxItem.IsSelected = true;
                        new VerankerungstiefeAction().Execute(null);
                    }
                }
            }
        }
        private void ListViewItem_GotFocus_Orig(object sender, RoutedEventArgs e)
        {

            // Same logic as ListViewItem_GotFocus, but it matches any ListBoxItem and reads
            // SelectedEinwirkungen.Id without a null check.
            if (sender is ListBoxItem listBoxItem) {
                Einwirkungen einwirkung = listBoxItem.DataContext as Einwirkungen;
                if (einwirkung != null) {
                    if (einwirkung.Id != SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id) {
                        listBoxItem.IsSelected = true;
                        new VerankerungstiefeAction().Execute(null);
                    }
                }
            }

        }
        
        private void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is RibbonTextBox textBox) {
                // The scale box falls back to the model's Skalierung. For example 100 becomes
                // "100.0 %", with the decimal mark following the current culture. Other ribbon
                // boxes fall back to "0".
                if (textBox.Name == "tb_scale") {
                    if (textBox.Text == "") {
                        textBox.Text = SharedLib.sharedMainWindow.mainViewModel.Skalierung.ToString("0.0") + " %";
                    }
                } else {
                    if (textBox.Text == "") {
                        textBox.Text = "0";
                    }
                }
            }
        }
        private void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is RibbonTextBox textBox) {
                if (textBox.Text == "") {
                    // An emptied box shows the selected load case's KombiName again, or stays
                    // empty when there is no selection.
                    textBox.Text = SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName ?? "";
                }
            }
        }
        #endregion
        #endregion
    }
}
