/*
 * Builds a 3D label that faces the camera and holds two numeric text boxes separated by a slash;
 * the boxes edit the dependency properties Inhalt and Inhalt2. draw() does all the work. It sizes
 * the font from model dimensions read off MainWindow.mainViewModel, makes a rectangle mesh with
 * CreateRectangle, hosts a StackPanel of both boxes on it through Viewport2DVisual3D, binds
 * rotations to the view model's camera angles and wires the keyboard, mouse and tooltip handlers.
 * Each draw() call discards the previous boxes and visual and builds new ones. Clicks, Escape and
 * focus loss work together through the single oldValue field shared by both boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using System.ComponentModel;
using System.Threading;
using AnchorDesign.Converter;

namespace AnchorDesign.View
{
    /// <summary>
    /// A ModelVisual3D whose only child, after draw(), is one Viewport2DVisual3D, so it is added to
    /// a 3D scene like any other visual.
    /// </summary>
    public class TextfeldPlus : ModelVisual3D
    {

        /// <summary>
        /// Point the rectangle's center is moved to by the last step of the transform group in
        /// draw().
        /// </summary>
        private Point3D position;
        /// <summary>
        /// Width and height of the rectangle mesh in 3D units; passed to CreateRectangle as
        /// (Height, Width) to match that method's parameter order.
        /// </summary>
        private Size dimension;

        /// <summary>
        /// Foreground color of both boxes; setFarbe replaces it only when the given name matches
        /// this label's name.
        /// </summary>
        private Color color;
        /// <summary>
        /// The parameterized constructor leaves height and width at 0; groesseBerechnen raises
        /// height below 6 to 15 and width below 7.1 to 10.
        /// </summary>
        private double height;
        private double width;
        private string text;
        private string text2;
        /// <summary>
        /// name drives behavior: the minus-key rule and the minimum/maximum lookup on click both
        /// compare against it, in the handlers of both boxes; name2 is only stored and exposed
        /// through Name2.
        /// </summary>
        private string name;
        private string name2;
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
        /// <summary>
        /// Value shown by the first box, default 0.0; the box's Text is two-way bound to it, so a
        /// typed entry reaches this property when the box loses focus.
        /// </summary>
        public static readonly DependencyProperty InhaltProperty =
           DependencyProperty.Register("Inhalt", typeof(Double), typeof(TextfeldPlus), new PropertyMetadata((double)0));
        /// <summary>
        /// Same as Inhalt, for the second box after the slash.
        /// </summary>
        public static readonly DependencyProperty Inhalt2Property =
           DependencyProperty.Register("Inhalt2", typeof(Double), typeof(TextfeldPlus), new PropertyMetadata((double)0));
        /// <summary>
        /// Tooltip key, or several tagged keys, translated by ubersetze when the pointer enters an
        /// editable box.
        /// </summary>
        public static readonly DependencyProperty ToolTipTextProperty = DependencyProperty.Register(
            "ToolTipText", typeof(String), typeof(TextfeldPlus), new PropertyMetadata("",
                new PropertyChangedCallback(OnToolTipTextChanged)));
        /// <summary>
        /// Both boxes and the viewport are replaced on every draw() call, so references to textbox
        /// or textbox2 taken before a redraw point at boxes no longer shown.
        /// </summary>
        public TextBox textbox;
        public TextBox textbox2;
        public Label textLabel;
        public Label textLabel2;
        private String labelText;
        public double dimtText;
        /// <summary>
        /// Font size computed at the start of draw() from the model dimensions; groesseBerechnen
        /// also uses it to measure text.
        /// </summary>
        public double textSize;
        private Viewport2DVisual3D viewport2D;
        private Boolean textAenderbar;
        private string stringFormat;

        /// <summary>
        /// Static, so one ToolTip object is shared by every label; it is taken from the main
        /// viewport's ToolTip on the first hover and reused afterwards.
        /// </summary>
        private static ToolTip toolTip;

        private static void OnToolTipTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d;
        }

        public static void OnInhaltChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d;
        }
        public static void OnInhalt2Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d;
        }
        /// <summary>
        /// CLR wrappers over the registered dependency properties; bindings go through the
        /// registered properties, not through these accessors.
        /// </summary>
        public String ToolTipText
        {
            get { return (String)GetValue(ToolTipTextProperty); }
            set { SetValue(ToolTipTextProperty, value); }
        }
        public double Inhalt
        {
            get { return (Double)GetValue(InhaltProperty); }
            set { SetValue(InhaltProperty, value); }
        }
        public double Inhalt2
        {
            get { return (Double)GetValue(Inhalt2Property); }
            set { SetValue(Inhalt2Property, value); }
        }
        private bool eingabeVerlassen;
        /// <summary>
        /// Text of the box at its last click, after the unit is stripped; Escape restores it and
        /// focus loss compares against it. Both boxes share this one field, so the box clicked last
        /// owns it.
        /// </summary>
        string oldValue = "";
        /// <summary>
        /// Design-time instances return before draw(), which reads MainWindow.mainViewModel; at run
        /// time that view model must exist before any instance is constructed.
        /// </summary>
        public TextfeldPlus()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            { return; }
            if (textbox != null)
            {
                textbox.Width = width;
            }
            if (textbox2 != null)
            {
                textbox2.Width = width;
            }
            // Defaults: a 100 by 25 rectangle at the origin, black text, editable, no string
            // format.
            this.height = 20;
            this.width = 50;
            this.name = "";
            this.name2 = "";
            this.Inhalt = 0.0;
            this.Inhalt2 = 0.0;
            this.color = Colors.Black;
            this.position = new Point3D(0, 0, 0);
            this.dimension = new Size(100, 25);
            textAenderbar = true;
            this.stringFormat = "";
            draw();
        }
        /// <summary>
        /// Assigns every field draw() reads before calling it; height and width stay 0 here, unlike
        /// in the default constructor.
        /// </summary>
        public TextfeldPlus(Point3D position, Size dimension, Color color, string name = "unbenannt", string name2 = "unbenannt", string StringFormat = "", String toolTipText = "")
        {
            this.position = position;
            this.dimension = dimension;
            this.color = color;
            this.textAenderbar = true;
            this.name = name;
            this.name2 = name2;
            this.stringFormat = StringFormat;
            this.ToolTipText = toolTipText;
            draw();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Name2
        {
            get { return name2; }
            set { name2 = value; }
        }

        public string LabelText
        {
            get { return labelText; }
            set { labelText = value; }
        }


        /// <summary>
        /// Replaces this visual's own Transform with a pure Y offset instead of adding to it, so
        /// calling it with 10 twice leaves the label 10 above its drawn position; the inner
        /// viewport keeps its position and rotations from draw().
        /// </summary>
        public void textfeldPlusPositionAendern(double neuerWert)
        {
            double ypos = this.position.Y;

            Transform3DGroup transform3DGroup = new Transform3DGroup();
            TranslateTransform3D rotateTransform3D = new TranslateTransform3D();
            rotateTransform3D.OffsetY = neuerWert;
            transform3DGroup.Children.Add(rotateTransform3D);
            this.Transform = transform3DGroup;
        }

        /// <summary>
        /// Rebuilds the whole label from the current fields and properties; every call creates new
        /// boxes, bindings and handlers and swaps them in.
        /// </summary>
        public void draw()
        {
            // Berechnung Textgröße
            int x;
            int y;
            // With DimxText 500 and DimyText 350 this is (500 - 200) / 100 = 3; the int cast
            // truncates, so any maximum below 300 adds nothing.
            x = (int)((Math.Max(MainWindow.mainViewModel.InputViewModel.DimxText, MainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
            // Same step for the larger of the two summed edge distances from the view model, e.g.
            // 300 + 300 = 600 gives (600 - 200) / 100 = 4.
            y = (int)((Math.Max((MainWindow.mainViewModel.BetonrandYpos + MainWindow.mainViewModel.BetonrandYneg), (MainWindow.mainViewModel.BetonrandXpos + MainWindow.mainViewModel.BetonrandXneg)) - 200) / 100);
            // The larger step wins: with x = 3 and y = 4 the font size is 16, and a zero or
            // negative step falls back to 12.
            double erg = Math.Max(x, y);
            if (erg > 0)
            {
                textSize = 12 + erg;
            }
            else
            {
                textSize = 12;
            }



            DirectionalLight dLight1 = new DirectionalLight();
            dLight1.Color = (Color)ColorConverter.ConvertFromString("#303030");
            dLight1.Direction = new Vector3D(-300, -500, -300);

            DirectionalLight dLight2 = new DirectionalLight();
            dLight2.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            dLight2.Direction = new Vector3D(1000, 2000, 1000);
            text = Inhalt.ToString();
            if (!this.stringFormat.Equals(""))
            {
                text = String.Format(this.stringFormat, text);
            }
            text2 = Inhalt2.ToString();
            if (!this.stringFormat.Equals(""))
            {
                text2 = String.Format(this.stringFormat, text2);
            }

            // A fresh viewport on each call; the previous one is dropped when Children is cleared
            // at the end.
            viewport2D = new Viewport2DVisual3D();


            MeshGeometry3D meshGeometry3D = CreateRectangle(this.dimension.Height, this.dimension.Width);
            viewport2D.Geometry = meshGeometry3D;

            // The transparent brush flagged as visual host material makes the StackPanel assigned
            // later render as the mesh's texture, so only the text shows on the plane.
            DiffuseMaterial material = new DiffuseMaterial(Brushes.Transparent);
            material.AmbientColor = Colors.White;
            Viewport2DVisual3D.SetIsVisualHostMaterial(material, true);
            viewport2D.Material = material;


            // Transform3DGroup applies its children in insertion order: a spin around Z, a tilt
            // about X, a turn about Y, all about the mesh's center at the origin, and only then
            // the move to position. Translating first would swing the label around the world
            // origin.
            Transform3DGroup transform3DGroup = new Transform3DGroup();

            TranslateTransform3D translateTransform3D = new TranslateTransform3D();
            translateTransform3D.OffsetX = this.position.X;
            translateTransform3D.OffsetY = this.position.Y;
            translateTransform3D.OffsetZ = this.position.Z;

            RotateTransform3D rt1 = new RotateTransform3D();
            AxisAngleRotation3D aa1 = new AxisAngleRotation3D();
            aa1.Axis = new Vector3D(0, 1, 0);
            // The angle follows the view model's CameraRotationX one-way, so the label turns with
            // the camera without further code in this class.
            Binding b1 = new Binding("CameraRotationX");
            b1.Source = MainWindow.mainViewModel;
            b1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            b1.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(aa1, AxisAngleRotation3D.AngleProperty, b1);
            rt1.Rotation = aa1;

            RotateTransform3D rt2 = new RotateTransform3D();
            AxisAngleRotation3D aa2 = new AxisAngleRotation3D();
            aa2.Axis = new Vector3D(1, 0, 0);
            // The tilt about X follows CameraRotationY in the same way.
            Binding b2 = new Binding("CameraRotationY");
            b2.Source = MainWindow.mainViewModel;
            b2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            b2.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(aa2, AxisAngleRotation3D.AngleProperty, b2);
            rt2.Rotation = aa2;

            RotateTransform3D rt3 = new RotateTransform3D();
            AxisAngleRotation3D aa3 = new AxisAngleRotation3D();
            aa3.Axis = new Vector3D(0, 0, 1);
            // A 360 degree turn leaves the orientation unchanged.
            aa3.Angle = 360.0;
            rt3.Rotation = aa3;

            transform3DGroup.Children.Add(rt3);

            transform3DGroup.Children.Add(rt2);
            transform3DGroup.Children.Add(rt1);
            transform3DGroup.Children.Add(translateTransform3D);
            viewport2D.Transform = transform3DGroup;

            //darstellung des Textfelds


            this.textbox = new TextBox();
            // Transparent background and border leave only the digits visible on the 3D plane.
            this.textbox.Background = Brushes.Transparent;
            // One brush is shared by both boxes, so they always have the same color.
            Brush brush = new SolidColorBrush(color);
            this.textbox.Foreground = brush;
            this.textbox.Margin = new Thickness(0);
            this.textbox.Padding = new Thickness(0);
            this.textbox.BorderThickness = new Thickness(1);
            this.textbox.BorderBrush = Brushes.Transparent;
            this.textbox.FontFamily = new System.Windows.Media.FontFamily("Arial");
            this.textbox.FontSize = textSize;
            this.textbox.HorizontalContentAlignment = HorizontalAlignment.Center;
            this.textbox.VerticalContentAlignment = VerticalAlignment.Center;
            this.textbox2 = new TextBox();
            this.textbox2.Background = Brushes.Transparent;
            this.textbox2.Foreground = brush;
            this.textbox2.Margin = new Thickness(0);
            this.textbox2.Padding = new Thickness(0);
            this.textbox2.BorderThickness = new Thickness(1);
            this.textbox2.BorderBrush = Brushes.Transparent;
            this.textbox2.FontFamily = new System.Windows.Media.FontFamily("Arial");
            this.textbox2.FontSize = textSize;
            this.textbox2.HorizontalContentAlignment = HorizontalAlignment.Center;
            this.textbox2.VerticalContentAlignment = VerticalAlignment.Center;
            // Key filter for the first box: setting e.Handled to true swallows the key before the
            // TextBox receives it, and false lets it through.
            textbox.PreviewKeyDown += (sender, e) =>
            { //verhindert eingabe interpunktions zeichen
                Key testkey = e.Key;
                UIElement element = (UIElement)sender;
                // Return and Tab turn an empty entry into "0" before focus moves on, so the bound
                // text is never empty when focus leaves; Handled is left false here.
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                    if (((TextBox)sender).Text == "")
                    {
                        ((TextBox)sender).Text = "0";
                    }
                    element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
                else if (e.Key == Key.Escape)
                {
                    ((TextBox)(sender)).Text = this.oldValue;
                    ((TextBox)(sender)).SelectAll();
                    // The text has been reset to oldValue, the value stored at the last click on
                    // either box, and selected again; the Escape key itself is swallowed.
                    e.Handled = true;
                }
                else if (e.Key == Key.OemPeriod || e.Key == Key.OemComma || e.Key == Key.Decimal)
                {
                    // Typing a separator over a selection first clears the whole text, even if the
                    // key is then blocked.
                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }
                    // Only one decimal separator is allowed, and '.' and ',' count as the same:
                    // with "12,5" a further '.' is swallowed. This branch comes before the Shift
                    // test, so Shift does not block it.
                    if (((TextBox)(element)).Text.Contains(".") || ((TextBox)(element)).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else if (testkey == Key.OemMinus || testkey == Key.Subtract)
                {
                    // Same clearing of a selection as for separators.
                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }
                    // For these names the minus key passes only when the text already contains a
                    // minus.
                    if (name == "DimyText" || name == "DimxText" || name == "DimtText" || name == "AbstandEText" || name == "DickehText" || name == "RandCxMinusText" || name == "RandCxPlusText" || name == "RandCyMinusText" || name == "RandCyPlusText" || name == "Rand_lyPosText" || name == "Rand_lyNegText" || name == "Rand_lxPosText" || name == "Rand_lxNegText" || name == "Text_achs_sy1" || name == "Text_achs_sy2" || name == "Text_achs_sx1" || name == "Text_achs_sx2")
                    {
                        if (((TextBox)sender).Text.Contains("-"))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {

                        // All other fields take one leading minus: it passes only with the caret
                        // at index 0 and no minus present, so "-5" can be typed but "5-" and "--5"
                        // cannot.
                        if (((TextBox)sender).SelectionStart == 0)
                        {
                            if (((TextBox)sender).Text.Contains("-"))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                }
                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    // Shift with any key not handled above is blocked, so shifted digit keys
                    // cannot produce their symbols.
                    e.Handled = true;
                }
                else if (((testkey >= Key.D0 && testkey <= Key.D9)) ||
                ((testkey >= Key.NumPad0 && testkey <= Key.NumPad9)) ||
                     testkey == Key.Back || testkey == Key.Delete || testkey == Key.Left || testkey == Key.Right ||
                     testkey == Key.Home || testkey == Key.End)
                {
                    // Digits from both rows and the editing and caret keys pass; every other key,
                    // letters included, falls to the next branch and is swallowed.
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }

            };
            // Same filter for the second box; it also tests name, not name2.
            textbox2.PreviewKeyDown += (sender, e) =>
            { //verhindert eingabe interpunktions zeichen
                Key testkey = e.Key;
                UIElement element = (UIElement)sender;
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                    if (((TextBox)sender).Text == "")
                    {
                        ((TextBox)sender).Text = "0";
                    }
                    element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
                else if (e.Key == Key.Escape)
                {
                    ((TextBox)(sender)).Text = this.oldValue;
                    ((TextBox)(sender)).SelectAll();
                    e.Handled = true;
                }
                else if (e.Key == Key.OemPeriod || e.Key == Key.OemComma || e.Key == Key.Decimal)
                {
                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }
                    if (((TextBox)(element)).Text.Contains(".") || ((TextBox)(element)).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else if (testkey == Key.OemMinus || testkey == Key.Subtract)
                {
                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }
                    if (name == "DimyText" || name == "DimxText" || name == "DimtText" || name == "AbstandEText" || name == "DickehText" || name == "RandCxMinusText" || name == "RandCxPlusText" || name == "RandCyMinusText" || name == "RandCyPlusText" || name == "Rand_lyPosText" || name == "Rand_lyNegText" || name == "Rand_lxPosText" || name == "Rand_lxNegText" || name == "Text_achs_sy1" || name == "Text_achs_sy2" || name == "Text_achs_sx1" || name == "Text_achs_sx2")
                    {
                        if (((TextBox)sender).Text.Contains("-"))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {

                        if (((TextBox)sender).SelectionStart == 0)
                        {
                            if (((TextBox)sender).Text.Contains("-"))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                }
                else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    e.Handled = true;
                }
                else if (((testkey >= Key.D0 && testkey <= Key.D9)) ||
                ((testkey >= Key.NumPad0 && testkey <= Key.NumPad9)) ||
                     testkey == Key.Back || testkey == Key.Delete || testkey == Key.Left || testkey == Key.Right ||
                     testkey == Key.Home || testkey == Key.End)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            };

            // On focus loss an empty box becomes "0" first.
            textbox.LostKeyboardFocus += (sender, e) =>
            {
                UIElement element = (UIElement)sender;
                if (((TextBox)sender).Text == "")
                {
                    ((TextBox)sender).Text = "0";
                }
                // A changed entry is left to the LostFocus binding, which writes it to Inhalt.
                if (!(oldValue == ((TextBox)(element)).Text))
                {
                    eingabeVerlassen = true;

                }
                else
                {
                    // Unchanged text rebuilds the label, which replaces this box and reformats the
                    // shown value from Inhalt, e.g. putting back a unit the click stripped.
                    e.Handled = true;
                    this.draw();
                }


            };
            // Same for the second box; because oldValue is shared, the comparison uses whatever
            // the last clicked box stored.
            textbox2.LostKeyboardFocus += (sender, e) =>
            {
                UIElement element = (UIElement)sender;
                if (((TextBox)sender).Text == "")
                {
                    ((TextBox)sender).Text = "0";
                }
                if (!(oldValue == ((TextBox)(element)).Text))
                {
                    eingabeVerlassen = true;

                }
                else
                {
                    e.Handled = true;
                    this.draw();
                }


            };
            // Local to this draw() call and captured by both click handlers, so it starts empty
            // again after every rebuild.
            String lastTB = "";
            textbox.PreviewMouseLeftButtonUp += (sender, e) =>
            {
                var tb = (sender as TextBox);
                if (tb != null)
                {
                    // Both handlers compare against the same name, so the first click on either
                    // box only records it, and any later click before a rebuild sends focus to the
                    // next element.
                    if (lastTB == name)
                    {
                        tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                    else
                    {
                        lastTB = name;
                    }
                    // The box grows to the measured text plus padding and never gets narrower than
                    // 50.
                    Size neueGroesse = this.groesseBerechnen(tb.Text);
                    tb.Width = Math.Max(50, neueGroesse.Width);
                    tb.Height = neueGroesse.Height;
                    if (!tb.IsReadOnly)
                    {
                        // Editable boxes with one of these names show the stored minimum from the
                        // view model with at most two decimals, e.g. 12.345 becomes "12.35" and 3
                        // becomes "3".
                        if (name == "NzdMinText")
                        {
                            tb.Text = MainWindow.mainViewModel.NzdMinText.ToString("0.##");
                        }
                        else if (name == "VxdMinText")
                        {
                            tb.Text = MainWindow.mainViewModel.VxdMinText.ToString("0.##");
                        }
                        else if (name == "VydMinText")
                        {
                            tb.Text = MainWindow.mainViewModel.VydMinText.ToString("0.##");
                        }
                        else if (name == "MxdMinText")
                        {
                            tb.Text = MainWindow.mainViewModel.MxdMinText.ToString("0.##");
                        }
                        else if (name == "MydMinText")
                        {
                            tb.Text = MainWindow.mainViewModel.MydMinText.ToString("0.##");
                        }
                        else if (name == "MzdMinText")
                        {
                            tb.Text = MainWindow.mainViewModel.MzdMinText.ToString("0.##");
                        }


                        // Strips the unit the string format appends; "} kNm" is tested first
                        // because it also contains "} kN".
                        if (!stringFormat.Equals(""))
                        {
                            if (stringFormat.Contains("} kNm"))
                            {
                                // For "{0} kNm" the last 4 characters are " kNm", so "12.5 kNm"
                                // becomes "12.5".
                                tb.Text = tb.Text.Replace(stringFormat.Substring(stringFormat.Length - 4), "");
                            }
                            else if (stringFormat.Contains("} kN"))
                            {
                                // For "{0} kN" the last 3 characters are " kN".
                                tb.Text = tb.Text.Replace(stringFormat.Substring(stringFormat.Length - 3), "");
                            }
                        }
                        // The stripped text becomes oldValue, so Escape and the focus-loss
                        // comparison work on the bare number; SelectAll lets the next key replace
                        // it.
                        oldValue = tb.Text;
                        ((TextBox)sender).SelectAll();
                    }
                    else
                    {
                        // Read-only boxes pass focus on instead of keeping it.
                        tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            };
            // Mirror of the first box's click handler; it shows maximum values and shares lastTB
            // and oldValue with it.
            textbox2.PreviewMouseLeftButtonUp += (sender, e) =>
            {
                var tb2 = (sender as TextBox);
                if (tb2 != null)
                {
                    if (lastTB == name)
                    {
                        tb2.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                    else
                    {
                        lastTB = name;
                    }
                    Size neueGroesse2 = this.groesseBerechnen(tb2.Text);
                    tb2.Width = Math.Max(50, neueGroesse2.Width);
                    tb2.Height = neueGroesse2.Height;
                    if (!tb2.IsReadOnly)
                    {
                        if (name == "NzdMaxText")
                        {
                            tb2.Text = MainWindow.mainViewModel.NzdMaxText.ToString("0.##");
                        }
                        else if (name == "VxdMaxText")
                        {
                            tb2.Text = MainWindow.mainViewModel.VxdMaxText.ToString("0.##");
                        }
                        else if (name == "VydMaxText")
                        {
                            tb2.Text = MainWindow.mainViewModel.VydMaxText.ToString("0.##");
                        }
                        else if (name == "MxdMaxText")
                        {
                            tb2.Text = MainWindow.mainViewModel.MxdMaxText.ToString("0.##");
                        }
                        else if (name == "MydMaxText")
                        {
                            tb2.Text = MainWindow.mainViewModel.MydMaxText.ToString("0.##");
                        }
                        else if (name == "MzdMaxText")
                        {
                            tb2.Text = MainWindow.mainViewModel.MzdMaxText.ToString("0.##");
                        }
                        if (!stringFormat.Equals(""))
                        {
                            if (stringFormat.Contains("} kNm"))
                            {
                                tb2.Text = tb2.Text.Replace(stringFormat.Substring(stringFormat.Length - 4), "");
                            }
                            else if (stringFormat.Contains("} kN"))
                            {
                                tb2.Text = tb2.Text.Replace(stringFormat.Substring(stringFormat.Length - 3), "");
                            }
                        }
                        oldValue = tb2.Text;
                        ((TextBox)sender).SelectAll();
                    }
                    else
                    {
                        tb2.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            };
            textbox.KeyUp += (sender, e) =>
            {
                if (e.Key != Key.Return)
                {

                    if (sender is TextBox)
                    {
                        string text2 = ((TextBox)sender).Text;

                        if (!stringFormat.Equals(""))
                        {
                            text2 = String.Format(stringFormat, text2);
                        }


                    }
                }
                else
                {
                    if (sender is TextBox)
                    {
                        ((TextBox)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }

            };
            textbox2.KeyUp += (sender, e) =>
            {
                if (e.Key != Key.Return)
                {

                    if (sender is TextBox)
                    {
                        string text2 = ((TextBox)sender).Text;

                        if (!stringFormat.Equals(""))
                        {
                            text2 = String.Format(stringFormat, text2);
                        }


                    }
                }
                else
                {
                    if (sender is TextBox)
                    {
                        ((TextBox)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }

            };


            // Two-way binding of the box text to Inhalt. With the LostFocus trigger, typing alone
            // does not change Inhalt; StringToDoubleConverter converts with the current culture,
            // and a non-empty StringFormat adds the units that the click handlers strip again.
            Binding inhaltBinding = new Binding("Inhalt");
            inhaltBinding.Source = this;
            inhaltBinding.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
            inhaltBinding.Mode = BindingMode.TwoWay;
            inhaltBinding.ConverterCulture = Thread.CurrentThread.CurrentCulture;
            inhaltBinding.Converter = new StringToDoubleConverter();

            if (!stringFormat.Equals(""))
            {
                inhaltBinding.StringFormat = stringFormat;
            }
            BindingOperations.SetBinding(this.textbox, TextBox.TextProperty, inhaltBinding);

            // Hover shows the shared tooltip only over editable boxes; an empty or null
            // ToolTipText hides it instead.
            textbox.MouseEnter += (sender, args) =>
            {
                if (!textbox.IsReadOnly)
                {
                    if (ToolTipText == null || ToolTipText.Equals(""))
                    {
                        if (toolTip != null)
                        {
                            toolTip.Visibility = Visibility.Hidden;
                        }
                    }
                    else
                    {
                        // The main viewport gets a RelativePoint tooltip on first need, so the
                        // offsets set below are measured from its top-left corner.
                        if (MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip == null)
                        {
                            MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip =
                                new ToolTip { Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint };
                        }
                        double x = args.GetPosition(MainWindow.mainViewModel.GetMainWindow().myViewport3D).X;
                        double y = args.GetPosition(MainWindow.mainViewModel.GetMainWindow().myViewport3D).Y;

                        // ToolTip erstellen
                        if (toolTip == null)
                        { toolTip = MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip as ToolTip; }
                        toolTip.Visibility = Visibility.Visible;
                        toolTip.Content = ubersetze(this.ToolTipText);
                        // Five units below the cursor, so the tooltip does not sit under the
                        // pointer.
                        toolTip.VerticalOffset = y + 5;
                        toolTip.HorizontalOffset = x;
                    }
                }

            };
            // Same binding for the second box and Inhalt2.
            Binding inhaltBinding2 = new Binding("Inhalt2");
            inhaltBinding2.Source = this;
            inhaltBinding2.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
            inhaltBinding2.Mode = BindingMode.TwoWay;
            inhaltBinding2.ConverterCulture = Thread.CurrentThread.CurrentCulture;
            inhaltBinding2.Converter = new StringToDoubleConverter();

            if (!stringFormat.Equals(""))
            {
                inhaltBinding2.StringFormat = stringFormat;
            }


            BindingOperations.SetBinding(this.textbox2, TextBox.TextProperty, inhaltBinding2);
            // Hover handler for the second box; it sets content and offsets before making the
            // tooltip visible.
            textbox2.MouseEnter += (sender, args) =>
            {
                if (!textbox2.IsReadOnly)
                {
                    if (ToolTipText == null || ToolTipText.Equals(""))
                    {
                        if (toolTip != null)
                        {
                            toolTip.Visibility = Visibility.Hidden;
                        }
                    }
                    else
                    {
                        if (MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip == null)
                        {
                            MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip =
                                new ToolTip { Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint };
                        }
                        double x = args.GetPosition(MainWindow.mainViewModel.GetMainWindow().myViewport3D).X;
                        double y = args.GetPosition(MainWindow.mainViewModel.GetMainWindow().myViewport3D).Y;

                        // ToolTip erstellen
                        if (toolTip == null)
                        { toolTip = MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip as ToolTip; }

                        toolTip.Content = ubersetze(this.ToolTipText);

                        toolTip.VerticalOffset = y + 5;
                        toolTip.HorizontalOffset = x;
                        toolTip.Visibility = Visibility.Visible;
                    }
                }

            };

            textbox2.MouseEnter += (sender, args) =>
            {
                if (!textbox2.IsReadOnly)
                {
                    if (ToolTipText == null || ToolTipText.Equals(""))
                    {
                        if (toolTip != null)
                        {
                            toolTip.Visibility = Visibility.Hidden;
                        }
                    }
                    else
                    {
                        if (MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip == null)
                        {
                            MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip =
                                new ToolTip { Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint };
                        }
                        double x = args.GetPosition(MainWindow.mainViewModel.GetMainWindow().myViewport3D).X;
                        double y = args.GetPosition(MainWindow.mainViewModel.GetMainWindow().myViewport3D).Y;

                        // ToolTip erstellen
                        if (toolTip == null)
                        { toolTip = MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip as ToolTip; }

                        toolTip.Content = ubersetze(this.ToolTipText);

                        toolTip.VerticalOffset = y + 5;
                        toolTip.HorizontalOffset = x;
                        toolTip.Visibility = Visibility.Visible;
                    }
                }

            };

            // Leaving either box hides the shared tooltip, whichever label showed it.
            textbox.MouseLeave += (sender, args) =>
            {
                if (toolTip != null)
                {
                    toolTip.Visibility = Visibility.Hidden;
                }

            };
            textbox2.MouseLeave += (sender, args) =>
            {
                if (toolTip != null)
                {
                    toolTip.Visibility = Visibility.Hidden;
                }

            };



            // A horizontal row of first box, slash and second box; this panel becomes the texture
            // of the mesh.
            StackPanel myStackPanel = new StackPanel();

            myStackPanel.Background = Brushes.Transparent;

            myStackPanel.Orientation = Orientation.Horizontal;
            myStackPanel.Children.Add(this.textbox);

            // The slash uses the same computed font size, so it lines up with both numbers.
            Label textTrennt = new Label { Content = "/", FontSize = this.textSize };
            myStackPanel.Children.Add(textTrennt);
            myStackPanel.Children.Add(this.textbox2);

            myStackPanel.Margin = new Thickness(0);

            viewport2D.Visual = myStackPanel;
            // Clearing first makes repeated draw() calls replace the visual instead of stacking
            // copies.
            this.Children.Clear();
            this.Children.Add(viewport2D);
        }
        /// <summary>
        /// Translates a tooltip key through application resources and joins the translated parts;
        /// each part is prefixed by a space, so the result starts with one.
        /// </summary>
        private string ubersetze(string key)
        {
            List<string> keys = new List<string>();
            string nummer = "";
            string nummer2 = "";
            string uebersetzt = "";
            string text = "";
            // Each [txt]...[/txt] pair becomes its own key, taken from the front:
            // "[txt]A[/txt][txt]B::5[/txt]" yields "A", then "B::5", and the loop ends once the
            // string is empty.
            if (key.Contains("[txt]"))
            {
                while (key.Length > 0)
                {
                    nummer = key;
                    // 5 is the length of "[txt]"; in the example s1 = 5 and e1 = 6, so the single
                    // character "A" is taken.
                    int s1 = (key.IndexOf("[txt]", 0) + 5);
                    int e1 = key.IndexOf("[/txt]", 0);
                    int l1 = e1 - s1;
                    nummer = nummer.Substring(s1, l1);


                    s1 = (key.IndexOf("[txt]", 0));
                    // 6 is the length of "[/txt]", so the whole tag pair is cut out, here
                    // characters 0 to 11.
                    e1 = (key.IndexOf("[/txt]", 0) + 6);
                    key = key.Remove(s1, (e1 - s1));
                    keys.Add(nummer);
                }



            }
            else
            {
                keys.Add(key);
            }
            for (int i = 0; i < keys.Count(); i++)
            {
                key = keys[i];
                try
                {
                    if (key.Contains(":::"))
                    {//doppelter doppelpunkt zeigt dass parameter geändert werden muss  ; einfache doppelpunkt zeign dass der nachfolgende TExt statisch eingefügt wird 
                        // Text after the first "::" becomes the parameter: "Abc:::" gives key
                        // "Abc" and parameter ":", which later appends ": " after the translation.
                        nummer = key;
                        int start = nummer.IndexOf("::", 0);
                        nummer = nummer.Substring(start + 2);
                        key = key.Substring(0, start);
                    }
                    else if (key.Contains("::"))
                    {
                        // The same split for a plain "::": "Label::5" gives key "Label" and
                        // parameter "5".
                        nummer = key;
                        int start = nummer.IndexOf("::", 0);
                        nummer = nummer.Substring(start + 2);
                        key = key.Substring(0, start);
                    }
                    else
                    {
                        // Without colons the parameter may sit inside [1]...[/1]: "Load[1]5[/1]"
                        // gives key "Load" and parameter "5".
                        if (key.Contains("[1]"))
                        {
                            nummer = key;
                            int start = nummer.IndexOf("[1]", 0) + 3;
                            int end = nummer.IndexOf("[/1]", 0);
                            nummer = nummer.Substring(start, (end - start));
                            key = key.Replace("[1]" + nummer + "[/1]", "");


                        }
                        else
                        {
                            nummer = "";
                        }
                    }

                    // A second parameter in [2]...[/2] is cut out the same way, whichever branch
                    // ran above.
                    if (key.Contains("[2]"))
                    {
                        nummer2 = key;
                        int start2 = nummer2.IndexOf("[2]", 0) + 3;
                        int end2 = nummer2.IndexOf("[/2]", 0);
                        nummer2 = nummer2.Substring(start2, (end2 - start2));
                        key = key.Replace("[2]" + nummer2 + "[/2]", "");
                    }
                    else
                    {
                        nummer2 = "";
                    }

                    // FindResource throws when the key is not an application resource; the catch
                    // then shows this part untranslated.
                    uebersetzt = System.Windows.Application.Current.FindResource(key).ToString();
                    if (nummer == ":")//:: einen taucht selbst am ende auf und triggert eine exceotion,  wenn :: dann muss der folgende text der den doppelpunkt enthält zum parameter werden
                    {
                        uebersetzt += ": ";
                    }
                    // Parameters fill [placeholder] and [placeholder2]: with parameter "5" and
                    // resource text "Load [placeholder] kN" the part reads "Load 5 kN".
                    if (nummer != "")
                    {
                        uebersetzt = uebersetzt.Replace("[placeholder]", nummer);
                    }
                    if (nummer2 != "")
                    {
                        uebersetzt = uebersetzt.Replace("[placeholder2]", nummer2);
                    }
                }
                catch (Exception)
                {
                    // Falls back to the part as it came out of the tag split, with its parameters
                    // and markers still in it.
                    uebersetzt = keys[i];
                }
                text += " " + uebersetzt;
            }
            return text;
        }
        /// <summary>
        /// Returns the screen size of the text in Arial at textSize plus 7 units of width and 5 of
        /// height as padding; the click handlers size the boxes with it.
        /// </summary>
        public Size groesseBerechnen(string text)
        {
            Size size = this.textGroesseAufBildschirm(text, new System.Windows.Media.FontFamily("Arial"), this.textSize);
            size.Width = size.Width + 7;
            // Side effect on the fields: width below 7.1 becomes 10 and height below 6 becomes 15;
            // the returned size is not affected.
            if (this.width < 7.1)
            {
                this.width = 10;
            }
            size.Height = size.Height + 5;
            if (this.height < 6)
            {
                this.height = 15;
            }

            return size;
        }

        /// <summary>
        /// Measures text with FormattedText in the current culture, using the first typeface of the
        /// given font family.
        /// </summary>
        public Size textGroesseAufBildschirm(string s, System.Windows.Media.FontFamily font, double fontSize)
        {
            FormattedText formattedText;

            double dTest;
            bool TestS = Double.TryParse(s, out dTest);
            // A parsable number with a decimal separator is measured with only one fractional
            // digit: "12,345" is measured as "12,3", so extra decimals do not widen the box.
            if (TestS)
            {
                if (s.Contains(',') || s.Contains('.'))
                {
                    char separator = '.';
                    // ',' wins when present; the last part of the split supplies the fractional
                    // digit.
                    if (s.Contains(','))
                    {
                        separator = ',';
                    }

                    string[] werte = s.Split(separator);
                    formattedText = new FormattedText(
                   werte[0] + separator + werte[werte.Length - 1].Substring(0, Math.Min(1, werte[werte.Length - 1].Length)),
                   System.Globalization.CultureInfo.CurrentCulture,
                   System.Windows.FlowDirection.LeftToRight,
                   font.GetTypefaces().First(),
                   fontSize,
                   Brushes.Black);
                }
                else
                {
                    formattedText = new FormattedText(
                   s,
                   System.Globalization.CultureInfo.CurrentCulture,
                   System.Windows.FlowDirection.LeftToRight,
                   font.GetTypefaces().First(),
                   fontSize,
                   Brushes.Black);
                }
            }
            else
            {
                // This is the container for the computed text size.
                formattedText = new FormattedText(
                s,
                System.Globalization.CultureInfo.CurrentCulture,
                System.Windows.FlowDirection.LeftToRight,
                font.GetTypefaces().First(),
                fontSize,
                Brushes.Black);
            }
            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Changes the color only when newName equals this label's name, but rebuilds in every
        /// case, so every call replaces both boxes.
        /// </summary>
        public void setFarbe(string newName, Color newValue)
        {
            if (this.name.Equals(newName))
            {
                this.color = newValue;
            }
            this.draw();

        }

        /// <summary>
        ///  Methode zum Erstellen eines Bildschirmausgerichteten Rechteck-Meshs.
        /// </summary>
        /// <param name="height">Höhe</param>
        /// <param name="width">Breite</param>
        /// <returns>Rechteck</returns>
        public static MeshGeometry3D CreateRectangle(double height, double width)
        {
            // Corners lie in the XY plane and are centered on the origin, so the rotations in
            // draw() turn the plane about its middle.
            Point3DCollection corners = new Point3DCollection();
            corners.Add(new Point3D(-width / 2, -height / 2, 0)); //linke untere Ecke
            corners.Add(new Point3D(-width / 2, +height / 2, 0));//linke obere Ecke
            corners.Add(new Point3D(+width / 2, -height / 2, 0));//rechte untere Ecke
            corners.Add(new Point3D(+width / 2, +height / 2, 0));//rechte obere Ecke

            Vector3DCollection normals = new Vector3DCollection();
            normals.Add(new Vector3D(0, 0, 1));
            normals.Add(new Vector3D(0, 0, 1));
            normals.Add(new Vector3D(0, 0, 1));
            normals.Add(new Vector3D(0, 0, 1));

            //Das ist die Orientierung in der die Dreiecke gezeichnet werden sollen
            //die unten angegebenen Punkte sind die unter CreateRectangle() defminierten Punkte mit dem Index 0, 1, 2, 3
            PointCollection textureCoordinates = new PointCollection();
            // Texture u runs opposite to x: the left corners get u = 1 and the right corners u =
            // 0.
            textureCoordinates.Add(new System.Windows.Point(1, 1));//punkt mit index 0
            textureCoordinates.Add(new System.Windows.Point(1, 0));//Punkt mit index 1
            textureCoordinates.Add(new System.Windows.Point(0, 1));//Punkt mit index 2
            textureCoordinates.Add(new System.Windows.Point(0, 0));//Punkt mit index 3

            Int32Collection triangleIndices = new Int32Collection();
            // Both triangles, 0-1-2 and 3-2-1, wind clockwise when seen from +Z, so their front
            // side faces -Z; seen from there, the reversed u puts the visual's left edge on the
            // viewer's left.
            triangleIndices.Add(0);
            triangleIndices.Add(1);
            triangleIndices.Add(2);
            //2 dreieck
            triangleIndices.Add(3);
            triangleIndices.Add(2);
            triangleIndices.Add(1);

            MeshGeometry3D meshGeometry3D = new MeshGeometry3D
            {
                Positions = corners,
                Normals = normals,
                TriangleIndices = triangleIndices,
                TextureCoordinates = textureCoordinates
            };

            return (meshGeometry3D);
        }

        private static double getLaenge(Point3D pA, Point3D pB)
        {
            Point3D vectorBA = new Point3D(pB.X - pA.X, pB.Y - pA.Y, pB.Z - pA.Z);

            return Math.Sqrt(Math.Pow(vectorBA.X, 2) + Math.Pow(vectorBA.Y, 2) + Math.Pow(vectorBA.Z, 2));
        }
        private static Boolean dEquals(Object d1, Object d2)
        {
            if (d1 is double && d2 is double)
            {
                double aD1 = (double)d1;
                double aD2 = (double)d2;
                if (aD1 <= aD2 + 1e-36 && aD1 >= aD2 - 1e-36)
                {
                    return true;
                }
            }
            else if (d1 is bool && d2 is bool && (bool)d1 == (bool)d2)
            {
                return true;
            }
            return false;
        }
    }
}
