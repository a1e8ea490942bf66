/*
 * Shows a WPF message box with custom button captions. Each `CustomMessageBox.Show*` overload
 * fills a `MessageBoxData` and returns what its `ShowMessageBox` gives back.
 * `CustomMessageBoxWindow` is the window itself: it puts the message in a text block and the
 * caption in the title bar. It shows a system icon picked from the `MessageBoxImage` value and one
 * of four OK/Cancel/Yes/No button sets. Whichever button is clicked writes its value to `Result`
 * and then closes the window. A `ScaleValueMessagebox` dependency property holds the window's
 * scale factor and is clamped by a coercion callback.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Drawing;

namespace AnchorDesign.View.Views.CustomMessageBox
{
    /// <summary>
    /// The overloads differ only in which `MessageBoxData` members they set in the object
    /// initializer; any member left out keeps whatever default `MessageBoxData` gives it.
    /// </summary>
    public static class CustomMessageBox
    {
        public static System.Windows.MessageBoxResult Show(string messageBoxText)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText
            };
            return data.ShowMessageBox();
        }

        public static System.Windows.MessageBoxResult Show(string messageBoxText, string caption)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption
            };
            return data.ShowMessageBox();
        }

        /// <summary>
        /// Overloads taking a `Window` pass it as `Owner`, so the box can be tied to that window
        /// rather than shown unowned.
        /// </summary>
        public static System.Windows.MessageBoxResult Show(System.Windows.Window owner, string messageBoxText)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Owner = owner
            };
            return data.ShowMessageBox();
        }

        public static System.Windows.MessageBoxResult Show(System.Windows.Window owner, string messageBoxText, string caption)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Owner = owner
            };
            return data.ShowMessageBox();
        }

        public static System.Windows.MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = button
            };
            return data.ShowMessageBox();
        }

        public static System.Windows.MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = button,
                Image = icon
            };
            return data.ShowMessageBox();
        }

        /// <summary>
        /// The `ShowOK` variants fix `Buttons` to `OK`, so only the OK caption is customised and
        /// any other caption would go unused.
        /// </summary>
        public static System.Windows.MessageBoxResult ShowOK(string messageBoxText, string caption, string okButtonText)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = MessageBoxButton.OK,
                OkButtonCaption = okButtonText
            };
            return data.ShowMessageBox();
        }

        public static System.Windows.MessageBoxResult ShowOK(string messageBoxText, string caption, string okButtonText, MessageBoxImage icon)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = MessageBoxButton.OK,
                Image = icon,
                OkButtonCaption = okButtonText
            };
            return data.ShowMessageBox();
        }

        /// <summary>
        /// `ShowOKCancel` fixes the OK/Cancel layout and supplies both captions; the icon overload
        /// adds `Image`.
        /// </summary>
        public static System.Windows.MessageBoxResult ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = MessageBoxButton.OKCancel,
                OkButtonCaption = okButtonText,
                CancelButtonCaption = cancelButtonText
            };
            return data.ShowMessageBox();
        }

        public static System.Windows.MessageBoxResult ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText, MessageBoxImage icon)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = MessageBoxButton.OKCancel,
                Image = icon,
                OkButtonCaption = okButtonText,
                CancelButtonCaption = cancelButtonText
            };
            return data.ShowMessageBox();
        }

        /// <summary>
        /// `ShowYesNo` fixes the Yes/No layout; it sets no OK or Cancel caption because neither
        /// button is shown for `YesNo`.
        /// </summary>
        public static System.Windows.MessageBoxResult ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = MessageBoxButton.YesNo,
                YesButtonCaption = yesButtonText,
                NoButtonCaption = noButtonText
            };
            return data.ShowMessageBox();
        }

        public static System.Windows.MessageBoxResult ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText, MessageBoxImage icon)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = MessageBoxButton.YesNo,
                Image = icon,
                YesButtonCaption = yesButtonText,
                NoButtonCaption = noButtonText
            };
            return data.ShowMessageBox();
        }

        /// <summary>
        /// `ShowYesNoCancel` is the only family that sets three captions, matching the three
        /// visible buttons of `YesNoCancel`.
        /// </summary>
        public static System.Windows.MessageBoxResult ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = MessageBoxButton.YesNoCancel,
                YesButtonCaption = yesButtonText,
                NoButtonCaption = noButtonText,
                CancelButtonCaption = cancelButtonText
            };
            return data.ShowMessageBox();
        }

        public static System.Windows.MessageBoxResult ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText, MessageBoxImage icon)
        {
            MessageBoxData data = new MessageBoxData
            {
                Message = messageBoxText,
                Caption = caption,
                Buttons = MessageBoxButton.YesNoCancel,
                Image = icon,
                YesButtonCaption = yesButtonText,
                NoButtonCaption = noButtonText,
                CancelButtonCaption = cancelButtonText
            };
            return data.ShowMessageBox();
        }
    }

    internal partial class CustomMessageBoxWindow : Window
    {

        #region WindowScaling
        /// <summary>
        /// Scale factor for the window content, default 1.0; every assignment passes through
        /// `OnCoerceScaleValue` before it is stored.
        /// </summary>
        public double ScaleValueMessagebox
        {
            get { return (double)GetValue(ScaleValueMessageboxProperty); }
            set { SetValue(ScaleValueMessageboxProperty, value); }
        }

        /// <summary>
        /// Registers the property with default 1.0. WPF runs the coerce callback on each `SetValue`
        /// and raises the change callback only when the coerced value differs from the old one.
        /// </summary>
        public static readonly DependencyProperty ScaleValueMessageboxProperty =
            DependencyProperty.Register("ScaleValueMessagebox", typeof(double),
            typeof(CustomMessageBoxWindow), new UIPropertyMetadata(1.0,
            OnScaleValueChanged, OnCoerceScaleValue));

        /// <summary>
        /// Static bridge from the WPF callback to the instance method; for any object that is not a
        /// `CustomMessageBoxWindow` the value passes through unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o,
            object value)
        {
            CustomMessageBoxWindow messageBox = o as CustomMessageBoxWindow;
            if (messageBox != null)
                return messageBox.OnCoerceScaleValue((double)value);
            else return value;
        }

        private static void OnScaleValueChanged(DependencyObject o,
            DependencyPropertyChangedEventArgs e)
        {
            CustomMessageBoxWindow messageBox = o as CustomMessageBoxWindow;
            if (messageBox != null)
                messageBox.OnScaleValueChanged((double)e.OldValue,
                    (double)e.NewValue);
        }

        /// <summary>
        /// Keeps the scale usable: NaN becomes 1.0 and anything below 0.1 is raised to 0.1. For
        /// example, 0.05 is stored as 0.1 and 1.5 stays 1.5. The `1.0f` float is widened to double
        /// on return.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Empty hook that derived windows can override to react to a new scale.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue,
            double newValue)
        {

        }
        #endregion

        /// <summary>
        /// The caption is simply the window title.
        /// </summary>
        internal string Caption
        {
            get { return Title; }
            set { Title = value; }
        }

        internal string Message
        {
            get { return TextBlock_Message.Text; }
            set { TextBlock_Message.Text = value; }
        }

        /// <summary>
        /// Setting the text adds a leading underscore when the text has none, so WPF turns the
        /// first letter into an Alt access key. Because of that, the getter returns the changed
        /// text: setting "OK" reads back "_OK". A null text throws from `Contains` in the helper.
        /// </summary>
        internal string OkButtonText
        {
            get { return Label_Ok.Content.ToString(); }
            set { Label_Ok.Content = value.TryAddKeyboardAccellerator(); }
        }

        internal string CancelButtonText
        {
            get { return Label_Cancel.Content.ToString(); }
            set { Label_Cancel.Content = value.TryAddKeyboardAccellerator(); }
        }

        internal string YesButtonText
        {
            get { return Label_Yes.Content.ToString(); }
            set { Label_Yes.Content = value.TryAddKeyboardAccellerator(); }
        }
        internal string NoButtonText
        {
            get { return Label_No.Content.ToString(); }
            set { Label_No.Content = value.TryAddKeyboardAccellerator(); }
        }


        /// <summary>
        /// Stays at `MessageBoxResult.None` (the enum default) unless a button handler sets it, so
        /// closing the window any other way yields `None`.
        /// </summary>
        public MessageBoxResult Result { get; set; }

        /// <summary>
        /// `InitializeComponent` has to run first because the named controls used below only exist
        /// after it.
        /// </summary>
        internal CustomMessageBoxWindow(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            InitializeComponent();

            // Turns the `Skalierung` percentage into a factor by dividing by 100. Even if the
            // static helper passes the value through, `SetValue` still runs the registered
            // coercion on this window.
            ScaleValueMessagebox = (double)OnCoerceScaleValue(messageBox, MainWindow.mainViewModel.Skalierung / 100);

            Message = message;
            Caption = caption;
            // Hiding the image first means `DisplayImage` only has to make it visible; for
            // `MessageBoxImage.None` it returns early and the image stays hidden.
            Image_MessageBox.Visibility = System.Windows.Visibility.Hidden;

            DisplayImage(image);
            DisplayButtons(button);
        }


        /// <summary>
        /// Shows the buttons for the layout and focuses the first one (OK or Yes), so Enter or
        /// Space triggers it. `Hidden` rather than `Collapsed` keeps the unused buttons' layout
        /// space. Any value outside the four known layouts falls back to OK only.
        /// </summary>
        private void DisplayButtons(MessageBoxButton button)
        {
            switch (button)
            {
                case MessageBoxButton.OK:
                    Button_OK.Visibility = System.Windows.Visibility.Visible;
                    Button_OK.Focus();
                    Button_Yes.Visibility = System.Windows.Visibility.Hidden;
                    Button_No.Visibility = System.Windows.Visibility.Hidden;
                    Button_Cancel.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case MessageBoxButton.OKCancel:
                    Button_OK.Visibility = System.Windows.Visibility.Visible;
                    Button_OK.Focus();
                    Button_Cancel.Visibility = System.Windows.Visibility.Visible;
                    Button_Yes.Visibility = System.Windows.Visibility.Hidden;
                    Button_No.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case MessageBoxButton.YesNo:
                    Button_Yes.Visibility = System.Windows.Visibility.Visible;
                    Button_Yes.Focus();
                    Button_No.Visibility = System.Windows.Visibility.Visible;
                    Button_OK.Visibility = System.Windows.Visibility.Hidden;
                    Button_Cancel.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case MessageBoxButton.YesNoCancel:
                    Button_Yes.Visibility = System.Windows.Visibility.Visible;
                    Button_Yes.Focus();
                    Button_No.Visibility = System.Windows.Visibility.Visible;
                    Button_Cancel.Visibility = System.Windows.Visibility.Visible;
                    Button_OK.Visibility = System.Windows.Visibility.Hidden;
                    break;
                default:
                    Button_OK.Visibility = System.Windows.Visibility.Visible;
                    Button_OK.Focus();
                    Button_Yes.Visibility = System.Windows.Visibility.Hidden;
                    Button_No.Visibility = System.Windows.Visibility.Hidden;
                    Button_Cancel.Visibility = System.Windows.Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Maps the WPF icon kind to a `System.Drawing` system icon. Because `MessageBoxImage`
        /// aliases share values, `Error` and `Stop` take the `Hand` case, `Warning` takes
        /// `Exclamation` and `Information` takes `Asterisk`. Unknown values fall back to the
        /// information icon.
        /// </summary>
        private void DisplayImage(MessageBoxImage image)
        {
            System.Drawing.Icon iconDraw = null;
            switch (image)
            {
                case MessageBoxImage.Hand:
                    iconDraw = SystemIcons.Hand;
                    break;
                case MessageBoxImage.Exclamation:
                    iconDraw = SystemIcons.Exclamation;
                    break;
                case MessageBoxImage.Asterisk:
                    iconDraw = SystemIcons.Information;
                    break;
                // Returning here skips the conversion below, so the null icon is never
                // dereferenced.
                case MessageBoxImage.None:
                    return;
                case MessageBoxImage.Question:
                    iconDraw = SystemIcons.Question;
                    break;
                default:
                    iconDraw = SystemIcons.Information;
                    break;
            }
            // The icon is converted through its Win32 handle into a WPF `ImageSource` before it
            // can be shown in the `Image` control.
            Image_MessageBox.Source = iconDraw.ToImageSource();
            Image_MessageBox.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Each click handler stores its result before `Close`, so the value is already set once
        /// the window is gone and the result is read.
        /// </summary>
        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            Result = System.Windows.MessageBoxResult.OK;
            this.Close();
        }
        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Result = System.Windows.MessageBoxResult.Cancel;
            this.Close();
        }
        private void Button_Yes_Click(object sender, RoutedEventArgs e)
        {
            Result = System.Windows.MessageBoxResult.Yes;
            this.Close();
        }
        private void Button_No_Click(object sender, RoutedEventArgs e)
        {
            Result = System.Windows.MessageBoxResult.No;
            this.Close();
        }
    }
}
