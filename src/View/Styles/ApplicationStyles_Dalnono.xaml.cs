/*
 * Code-behind for a resource dictionary whose styles attach these handlers to text boxes, ribbon
 * text boxes and list items. On focus a box's text is stored in the shared view model's
 * TbOldValue, so Escape in the key filter can restore it. Number boxes are first normalised so
 * that their only separator is the current culture's decimal separator. The key filter then
 * accepts digits, one separator and one minus sign. Return and Tab move focus forwards or
 * backwards. Other handlers write view-model state when a box gains focus, and refill empty boxes
 * when it loses focus.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;


using SharedLib;
using AnchorDesign.Actions;
using AnchorDesign.Backend;
using System.Reflection;
using System.Globalization;

namespace AnchorDesign.View.Styles
{
    public partial class ApplicationStyles_Dalnono : ResourceDictionary
    {
        #region TextBox Handlers

        //Control value
        static char cultureSeparator = (System.Threading.Thread.CurrentThread.CurrentCulture).NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

        //Textbox select all
        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            // Storing TbOldValue before selecting is what lets Escape in TextBox_PreviewKeyDown
            // restore the text the box had on entry.
            var textBoxBase = sender as TextBox;
            if (textBoxBase != null)
            {
                sharedMainWindow.mainViewModel.TbOldValue = textBoxBase.Text;

                textBoxBase.SelectAll();
            }
        }

        private void SelectAllNumber(object sender, RoutedEventArgs e)
        {
            var textBoxBase = sender as TextBox;
            if (textBoxBase != null)
            {
                // The text is normalised before it is stored, so Escape restores the cleaned
                // number, not the raw text.
                textBoxBase.Text = getZahl(textBoxBase.Text);
                sharedMainWindow.mainViewModel.TbOldValue = textBoxBase.Text;
                textBoxBase.SelectAll();
            }
        }

        /// <summary>
        /// Returns "" for null or empty input. Text that parses as a number in the current culture
        /// is reformatted with that culture. Otherwise it is filtered: a leading '-' is kept, as
        /// are the digits '0'–'9', and each '.' or ',' becomes cultureSeparator; all other
        /// characters are dropped. For example, "-12.5 kN" under a ',' culture gives "-12,5".
        /// </summary>
        private string getZahl(string text)
        {
            if (text == null || text.Equals(""))
            {
                return "";
            }
           

            //Wenn WERT ist geben wir diesen so wieder aus
            double zahl;
            if (double.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out zahl))
            {
                return zahl.ToString();
            }
            
            string st = "";

            Char[] chrs = text.ToCharArray();
            int i = 0;
            // Only a minus in the first position survives; a '-' anywhere else is removed by the
            // loop.
            if (text.StartsWith("-"))
            {
                st = "-";
                i = 1;
            }

            for (int k = i; k < chrs.Length; k++)
            {
                Char chr = chrs[k];

                // The codes 48–57 are the characters '0'–'9', 44 is ',' and 46 is '.'.
                if ((chr >= 48 && chr <= 57) || (chr == 44 || chr == 46))
                {
                    if (chr == 46 || chr == 44)
                        st += cultureSeparator;
                    else 
                    st += chr;
                }
            }

            return st;
        }

        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            var textBoxBase = sender as TextBox;


            // While the box is not focused, the press is consumed and the box is focused directly.
            // The click therefore cannot place the caret and clear the selection made by the focus
            // handlers.
            if (textBoxBase != null && !textBoxBase.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                textBoxBase.Focus();
            }
        }

        /// <summary>
        /// Checks run in this order: Return/Tab, Escape, separator keys, minus keys, then a
        /// whitelist. Setting Handled to true blocks the keystroke.
        /// </summary>
        void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key pressedKey = e.Key;

            // Onclick Return und Tab soll Inhalt ggf. überschrieben werden

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                //Felder Tiefe und Bügel dürfen keine Nullwerte enthalten
                if (((System.Windows.Controls.TextBox)sender).Text == "")
                {
                    ((System.Windows.Controls.TextBox)sender).Text = "0";
                    // Handled stays false, so Return/Tab still reach KeyDownHandler for focus
                    // movement after an empty box is set to "0".
                    return;
                }
                return;
            }

            if (e.Key == Key.Escape)
            {
                ((System.Windows.Controls.TextBox)sender).Text = sharedMainWindow.mainViewModel.TbOldValue;

                ((System.Windows.Controls.TextBox)sender).SelectAll();

                e.Handled=true;
                return;
                
            }
            // The raw character is never typed. Any selection is deleted first, so the caret sits
            // where the selection began. The culture separator is then inserted there, unless the
            // text already has one. For example, "12" with the caret at 2 becomes "12," with the
            // caret at 3.
            if (e.Key == Key.OemComma || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {

                if (((System.Windows.Controls.TextBox)sender).SelectedText != "")
                {
                    ((System.Windows.Controls.TextBox)sender).SelectedText = "";
                }

                int idx = ((System.Windows.Controls.TextBox)sender).SelectionStart;

                if (((System.Windows.Controls.TextBox)sender).Text.Contains(cultureSeparator))
                {
                    e.Handled = true;
                    return;
                }

                e.Handled = true;
                ((System.Windows.Controls.TextBox)sender).Text = ((System.Windows.Controls.TextBox)sender).Text.Insert(idx, cultureSeparator.ToString());
                ((System.Windows.Controls.TextBox)sender).SelectionStart = idx + 1;
                return;
            }

            if (pressedKey == Key.OemMinus || pressedKey == Key.Subtract)
            {
                if (((System.Windows.Controls.TextBox)sender).SelectedText != "")
                {
                    ((System.Windows.Controls.TextBox)sender).SelectedText = "";
                }

                int idx = ((System.Windows.Controls.TextBox)sender).SelectionStart;

                // The box named TB_alphaSus rejects minus outright; other boxes accept it only if
                // the text has no '-' yet.
                if (((System.Windows.Controls.TextBox)sender).Name == "TB_alphaSus")
                {
                    e.Handled = true;
                    return;
                }

                if (((System.Windows.Controls.TextBox)sender).Text.Contains("-"))
                {
                    e.Handled = true;
                    return;
                }

                e.Handled = false;
                return;
            }
            // Number keys or Decimal
            if ((pressedKey >= Key.D0 && pressedKey <= Key.D9 && e.KeyboardDevice.Modifiers == ModifierKeys.None)
                || (pressedKey >= Key.NumPad0 && pressedKey <= Key.NumPad9)
                || pressedKey == Key.Tab || pressedKey == Key.Return

                // Allow others
                || pressedKey == Key.Back || pressedKey == Key.Delete
                || pressedKey == Key.Left || pressedKey == Key.Right
              || pressedKey == Key.Right || pressedKey == Key.Right
              || pressedKey == Key.Home || pressedKey == Key.End)
            {
                // Top-row digits pass only with no modifier held, so Shift+digit cannot enter
                // symbols. Numpad digits pass regardless of modifiers.
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }

           
        }
          
        #endregion

        #region Tabhandling

        /// <summary>
        /// Handled is set for every Return or Tab, so the element never applies its own Tab or
        /// newline behaviour. Shift reverses the direction.
        /// </summary>
        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            var element = e.OriginalSource as UIElement;
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab)
            {
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    e.Handled = true;
                    element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    return;
                }

            }

            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }

           

        }

        #endregion

        #region Eventhandler

        private void RibbonTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            RibbonTextBox textBoxBase = sender as RibbonTextBox;

            // CommandParameter must be a string naming a public property of the main view model;
            // the cast below assumes this.
            if (textBoxBase != null && textBoxBase.CommandParameter != null)
            {
                PropertyInfo[] properties = sharedMainWindow.mainViewModel.GetType().GetProperties();
                PropertyInfo prop = sharedMainWindow.mainViewModel.GetType().GetProperty((string)textBoxBase.CommandParameter);

                if (prop != null)
                {
                    Type type = prop.PropertyType;

                    // The match is on the type's name text. It covers bool and also any type whose
                    // name contains "System.Boolean", such as bool?. A match sets the property to
                    // true.
                    if (type.ToString().Contains(typeof(System.Boolean).ToString()))
                    {
                        bool val = (bool)prop.GetValue(sharedMainWindow.mainViewModel);
                        prop.SetValue(sharedMainWindow.mainViewModel, true);
                    }
                }

            }
        }

        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            var item = sender as ListViewItem;
            if (item != null)
            {
                Einwirkungen fll = item.DataContext as Einwirkungen;
                if (fll != null)
                {

                    //  this will avoid call when tab moves between text boxes in the same item
                    if (fll.Id != SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
                    {
                        // Selecting the item before running the action lets
                        // VerankerungstiefeAction work on the newly selected entry.
                        item.IsSelected = true;
                        new VerankerungstiefeAction().Execute(null);
                    }
                }


            }
        }

        
       

        private void ListViewItem_GotFocus_Orig(object sender, RoutedEventArgs e)
        {
            // This variant accepts any ListBoxItem. Unlike ListViewItem_GotFocus, it reads
            // SelectedEinwirkungen.Id without a null check, so a current selection must exist.
            var item = sender as ListBoxItem;
            Einwirkungen fll = item?.DataContext as Einwirkungen;
            if (fll != null && fll.Id != SharedLib.sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
            {
                item.IsSelected = true;
                new VerankerungstiefeAction().Execute(null);
            }
        }

        /// <summary>If Textbox leer dann Werte aus Viewmodel übernehmen
        /// 
        /// </summary>
        private void RibbonTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            RibbonTextBox textBoxBase = sender as RibbonTextBox;

            if (textBoxBase != null)
            {
                if (textBoxBase.Name == "tb_scale")
                {
                    if (textBoxBase.Text == "")
                    {
                        // The scale box is refilled from Skalierung with one decimal and a " %"
                        // suffix. For example, 75 becomes "75.0 %", or "75,0 %" in a ',' culture.
                        textBoxBase.Text = sharedMainWindow.mainViewModel.Skalierung.ToString("0.0") + " %";
                    }
                    return;
                }

                if (textBoxBase.Text == "")
                {
                    // Any other emptied ribbon box falls back to "0".
                    textBoxBase.Text = "0";
                }
            }
        }

        private void RibbonTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            RibbonTextBox textBoxBase = sender as RibbonTextBox;

            if (textBoxBase != null)
            {
                if (textBoxBase.Text == ""
                     )
                {
                    // An emptied box takes the selected entry's KombiName. With no selection, or a
                    // null name, it gets "".
                    textBoxBase.Text = sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.KombiName ?? "";
                }

            }
        }
        #endregion
    }
}
