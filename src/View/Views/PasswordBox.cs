/*
 * Shows a modal password prompt built in code and returns the typed text. Each constructor stores
 * the prompt (and optionally a title) and then calls windowdef, which assembles the window: a
 * spacer, the wrapped prompt, the masked input field and a right-aligned row with OK and cancel
 * buttons. ShowDialog centres the window, blocks until it closes, then reads the input's password.
 * OK and Enter only close the window, while cancel clears the input first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AnchorDesign.View.Views
{
    public class PasswordBox
    {
        private string boxcontent;
        /// <summary>
        /// One window per instance; ShowDialog reuses it rather than creating a new one.
        /// </summary>
        private readonly Window Box = new Window();
        private readonly StackPanel sp1 = new StackPanel();
        /// <summary>
        /// Default used by the one-argument constructor; windowdef copies it into the window title
        /// only once.
        /// </summary>
        private string title = "Dialogfeld Passwort";
        private string okbuttontext = "OK";
        private string abbrechentext = "Abbrechen";
        private System.Windows.Controls.PasswordBox input = new System.Windows.Controls.PasswordBox();
        private Button ok = new Button();
        private Button abbrechen = new Button();
        public PasswordBox(string content)
        {
            try
            {
                boxcontent = content;
            }
            catch
            {
                boxcontent = "Error!";
            }
            windowdef();
        }
        public PasswordBox(string content, string Htitle)
        {
            try
            {
                boxcontent = content;
            }
            catch
            {
                boxcontent = "Error!";
            }
            try
            {
                // Must run before windowdef, because windowdef reads the title when it builds the
                // window.
                title = Htitle;
            }
            catch
            {
                title = "Error!";
            }
            windowdef();
            input.Focus();
        }
        /// <summary>
        /// Spacer: a label of three spaces, used both as a vertical gap in sp1 and as a horizontal
        /// gap between the buttons.
        /// </summary>
        private Label leeresLabel()
        {
            Label leer = new Label();
            leer.Content = "   ";
            return leer;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // catch the ENTER key
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                e.Handled = true;
                // Both arguments are null because ok_Click does not use them; it only closes the
                // window.
                ok_Click(null, null);
            }
        }
        private void windowdef()
        {
            Box.Height = 175;
            Box.Width = 300;
            Box.Title = title;
            Box.Content = sp1;
            Box.WindowStyle = WindowStyle.ThreeDBorderWindow;
            Box.ResizeMode = ResizeMode.NoResize;
            sp1.Children.Add(leeresLabel());
            TextBlock eingabetext = new TextBlock();
            eingabetext.TextWrapping = TextWrapping.Wrap;
            eingabetext.HorizontalAlignment = HorizontalAlignment.Left;
            eingabetext.Margin = new Thickness(10, 0, 10, 0);
            eingabetext.Text = boxcontent;
            sp1.Children.Add(eingabetext);
            // Only the password field listens for keys, so Enter confirms only while it has focus.
            input.KeyDown += OnKeyDown;
            input.TabIndex = 1;
            input.IsTabStop = true;
            input.HorizontalAlignment = HorizontalAlignment.Center;
            input.Margin = new Thickness(10, 5, 10, 0);
            input.Width = 260;
            input.PasswordChar = '*';
            input.Focus();

            sp1.Children.Add(input);
            StackPanel sp2 = new StackPanel();
            sp2.Orientation = Orientation.Horizontal;
            sp2.HorizontalAlignment = HorizontalAlignment.Right;
            sp2.Margin = new Thickness(10, 5, 10, 5);
            ok.MinWidth = 70;
            ok.Click += ok_Click;
            ok.Content = okbuttontext;
            abbrechen.MinWidth = 70;
            // Cancel goes through Box_Closing, which clears the input before closing.
            abbrechen.Click += Box_Closing;
            abbrechen.Content = abbrechentext;

            sp1.Children.Add(leeresLabel());
            sp2.Children.Add(ok);
            sp2.Children.Add(leeresLabel());
            sp2.Children.Add(abbrechen);
            sp1.Children.Add(sp2);
        }

        private void Box_Closing(object sender, RoutedEventArgs e)
        {
            // Clears the typed text before closing, so the cancel path does not return it from
            // ShowDialog.
            input.Password = null;
            Box.Close();
        }
        private void ok_Click(object sender, RoutedEventArgs e)
        {
            Box.Close();
        }

        public string ShowDialog()
        {
            Box.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Box.ShowDialog();
            // Read after the modal call returns, so it holds whatever the input contains once the
            // window has closed.
            return input.Password;
        }
    }
}
