/*
 * Places a WPF TextBox or Label on a flat rectangle inside the 3D scene by hosting it in a
 * Viewport2DVisual3D. The rectangle's transform turns it with the main view model's
 * CameraRotationX and CameraRotationY and then moves it to the stored position. draw builds the
 * editable form: it sizes the rectangle from the measured text, filters keys in PreviewKeyDown,
 * and binds the text two-way to the Inhalt dependency property so that edits come back only when
 * focus is lost. OnInhaltChanged then resizes the rectangle and, when LostKeyboardFocus has
 * flagged a changed value in eingabeVerlassen, runs VerankerungstiefeAction. drawLabel builds the
 * read-only label form instead. Every draw path reads MainWindow.mainViewModel, so it must exist
 * before any instance is built, and every redraw leaves the new viewport as the only child of this
 * visual.
 */
using AnchorDesign.Converter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using AnchorDesign.Actions;


namespace AnchorDesign.View
{
    /// <summary>
    /// Each instance shows one hosted 2D element. viewport2D is rebuilt by every draw method, and
    /// textbox or textLabel is replaced together with it.
    /// </summary>
    public class Textfeld : ModelVisual3D
    {
        /// <summary>
        /// Centre of the rectangle in scene coordinates; it is applied as the last translation in
        /// the viewport transform, after the camera rotations.
        /// </summary>
        private Point3D position;
        
        //Line-Element
        private Point3D start;
        /// <summary>
        /// start and end are given only by the constructor that takes them; the other constructors
        /// leave both at the origin.
        /// </summary>
        private Point3D end;

        private Color color;
        private double height;
        /// <summary>
        /// draw and OnInhaltChanged set the full size from the measured text plus padding, while
        /// drawLabel stores half sizes because its mesh spans from -width to +width.
        /// </summary>
        private double width;
        private string text;
        private string name;
        /// <summary>
        /// Replaced by every call to draw, so a reference taken from outside goes stale after a
        /// redraw such as the one in setFarbe.
        /// </summary>
        public TextBox textbox;
        public Label textLabel;
        public Label textLabel2;
        /// <summary>
        /// Text of a label instance; draw also shows it in the read-only text box when
        /// textAenderbar is false.
        /// </summary>
        private string labelText;
        
        public double dimtText;
        /// <summary>
        /// Font size used both for drawing and for measuring in groesseBerechnen, so draw sets it
        /// before it measures anything.
        /// </summary>
        public double textSize;
        private Viewport2DVisual3D viewport2D;
        /// <summary>
        /// False only for label instances; draw then makes the text box read-only and disabled.
        /// </summary>
        private bool textAenderbar;
        /// <summary>
        /// Composite format such as "{0} kN" that is applied to the number; an empty string means
        /// the raw number is shown.
        /// </summary>
        private String stringFormat;
        /// <summary>
        /// Static, so all instances share one tooltip object, which is taken from the 3D viewport
        /// on the first MouseEnter that has text to show.
        /// </summary>
        private static ToolTip toolTip = null;

        // hat der Nutzer das Eingabefeld verlassen
        private bool eingabeVerlassen;

        /// <summary>
        /// Read once when the type is initialised, so it keeps the culture of the first thread that
        /// touches the class.
        /// </summary>
        private static char cultureSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];

        /// <summary>
        /// Default 0.0; every change runs OnInhaltChanged, which resizes the field and may start
        /// the recalculation.
        /// </summary>
        public static readonly DependencyProperty InhaltProperty =
    DependencyProperty.Register("Inhalt", // name des property's
        typeof(double),        // Datentyp des property's
        typeof(Textfeld),   // Datentyp des besitzenden Elements
        new PropertyMetadata(0.0, OnInhaltChanged)); // Standardwert und  changedCallback

        /// <summary>
        /// Holds the marked-up key that ubersetze turns into tooltip content; the change callback
        /// does nothing, so a new value appears only at the next MouseEnter.
        /// </summary>
        public static readonly DependencyProperty ToolTipTextProperty =
            DependencyProperty.Register("ToolTipText", // name des property's
                typeof(string),        // Datentyp des property's
                typeof(Textfeld),   // Datentyp des besitzenden Elements
                new PropertyMetadata("", OnToolTipTextChanged)); // Standardwert und  changedCallback

        private static void OnToolTipTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// wird aufgerufen wenn sich der Inhalt ändert
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnInhaltChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // textbox and stringFormat are dereferenced below, so a value change must not arrive
            // before draw has run; viewport2D alone is created on demand.
            var self = d as Textfeld;
            if (self.viewport2D == null)
            {
                self.viewport2D = new Viewport2DVisual3D();
            }

            // The text is rebuilt from the new number in the current culture and is used only to
            // measure the new size; the binding updates the displayed text itself.
            string str = e.NewValue.ToString();

            if (!self.stringFormat.Equals(""))
            {
                // Example: stringFormat "{0} kN" and the value 12.5 give "12.5 kN", so the width
                // includes the unit.
                str = String.Format(self.stringFormat, str);
            }

            // groesseBerechnen adds 7 to the width and 5 to the height as padding around the
            // measured text.
            Size size = self.groesseBerechnen(str);
            self.width = size.Width;
            self.height = size.Height;

            // The mesh and the text box width are kept equal, so the hosted box fills the
            // rectangle without being stretched.
            var rect = CreateRectangle(self.height, self.width);
            self.textbox.Width = self.width;
            self.textbox.TextAlignment = TextAlignment.Center;
            self.viewport2D.Geometry = rect;

            self.viewport2D.Visual = self.textbox;

            // Clearing first avoids adding the same viewport a second time, which WPF rejects
            // because a Visual3D can have only one parent.
            self.Children.Clear();
            self.Children.Add(self.viewport2D);

            // For these six names the flag is always cleared, so leaving one of these fields never
            // runs the action below.
            if (self.Name == "NzdText")
            {
                self.eingabeVerlassen = false;
            }
            else if (self.Name == "VxdText")
            {
                self.eingabeVerlassen = false;
            }
            else if (self.Name == "VydText")
            {
                self.eingabeVerlassen = false;
            }
            else if (self.Name == "MxdText")
            {
                self.eingabeVerlassen = false;
            }
            else if (self.Name == "MydText")
            {
                self.eingabeVerlassen = false;
            }
            else if (self.Name == "MzdText")
            {
                self.eingabeVerlassen = false;
            }

            // The flag is consumed here: it is reset before Execute, so one edit triggers at most
            // one run, even if the value changes again.
            if (self.eingabeVerlassen)
            {
                self.eingabeVerlassen = false;
                // A diameter typed for a round or ring plate becomes its radius, from which the
                // calculation takes the plate size (the y chain of a round plate shows DimyText).
                if ((MainWindow.mainViewModel.DimRundTbVisible == Visibility.Visible && (self.Name == "DimxText" || self.Name == "DimyText"))
                    || (MainWindow.mainViewModel.DimRingTbVisible == Visibility.Visible && self.Name == "DimxText"))
                {
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenRadius = (double)e.NewValue / 2;
                }
                new VerankerungstiefeAction().Execute(null);
            }
        }

        public string ToolTipText
        {
            get { return (string)GetValue(ToolTipTextProperty); }
            set { SetValue(ToolTipTextProperty, value); }
        }

        public double Inhalt
        {
            get { return (double)GetValue(InhaltProperty); }
            set { SetValue(InhaltProperty, value); }
        }

        /// <summary>
        /// Text in the field when it was last clicked; Escape restores it, and LostKeyboardFocus
        /// compares against it. It stays "" until the first click.
        /// </summary>
        private string oldValue = "";

        public Textfeld()
        {
            // In the designer the object stays bare, with no drawing and no access to the main
            // view model.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            if (textbox != null)
            {
                textbox.Width = width;
            }

            height = 15.0;
            width = 20.0;
            name = "";
            // 0 equals the default 0.0, so OnInhaltChanged does not fire here, before stringFormat
            // and textbox exist.
            Inhalt = 0;

            color = Colors.Black;
            position = new Point3D(0, 0, 0);

            start = new Point3D(0, 0, 0);
            end = new Point3D(0, 0, 0);

            textAenderbar = true;
            stringFormat = "";

            // Builds the editable text box at the origin; the label constructor chains here and
            // replaces it afterwards.
            draw();
        }

        /// <summary>
        /// Runs the parameterless constructor first, which already draws a text box, and then
        /// overwrites the fields and draws the label in its place.
        /// </summary>
        public Textfeld(string labelText, Point3D position, Color color, string name = "unbenannt", double height = 15, double width = 20) : this()
        {
            this.position = position;
            this.height = height;
            this.width = width;
            this.color = color;

            this.labelText = labelText;
            this.textAenderbar = false;

            this.name = name;
            stringFormat = "";

            // drawLabel replaces the text box drawn by this() as the only child.
            drawLabel();
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so every field that draw reads is set
        /// here first, and height and width come only from the text that draw measures.
        /// </summary>
        public Textfeld(Point3D start, Point3D end, Point3D position, Color color, string name = "unbenannt", string StringFormat = "", string toolTipText = "") 
        {
            this.position = position;
            this.start = start;
            this.end = end;
            this.color = color;
            this.textAenderbar = true;

            this.name = name;
            this.stringFormat = StringFormat;
            // Set before draw, so the MouseEnter handler registered there already sees the text.
            this.ToolTipText = toolTipText;

            draw();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string LabelText
        {
            get { return labelText; }
            set { this.labelText = value; }
        }

        /// <summary>
        /// Moves the whole visual up or down by neuerWert; this is an absolute offset on top of
        /// position, which stays inside the viewport transform.
        /// </summary>
        public void textfeldPositionAendern(Double neuerWert)
        {
            Double zweiterWert = this.position.Y;

            Transform3DGroup transform = new Transform3DGroup();
            TranslateTransform3D translate = new TranslateTransform3D();
            translate.OffsetY = neuerWert;

            transform.Children.Add(translate);

            // Replaces any earlier Transform, so repeated calls do not add up; each call sets the
            // offset afresh.
            this.Transform = transform;
        }

        public void draw()
        {
            // The font grows one step per full 100 above 200 in the larger dimension. Example:
            // DimxText 450 and DimyText 300 give 2; edge sums of 650 give 4; textSize becomes 12 +
            // 4 = 16. Results of 0 or less keep 12.
            int ExtaHeightX = (int)((Math.Max(MainWindow.mainViewModel.InputViewModel.DimxText, MainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
            var ExtaHeightY = (int)((Math.Max((MainWindow.mainViewModel.BetonrandYpos + MainWindow.mainViewModel.BetonrandYneg), (MainWindow.mainViewModel.BetonrandXpos + MainWindow.mainViewModel.BetonrandXneg)) - 200) / 100);

            Double value = Math.Max(ExtaHeightX, ExtaHeightY);
            if (value > 0)
            {
                textSize = 12 + value;
            }
            else
            {
                textSize = 12;
            }

            DirectionalLight light1 = new DirectionalLight();
            light1.Color = (Color)ColorConverter.ConvertFromString("#303030");
            light1.Direction = new Vector3D(-300, -500, -300);

            DirectionalLight light2 = new DirectionalLight();
            light2.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            light2.Direction = new Vector3D(1000, 2000, 1000);

            // Inhalt is formatted in the current culture here and again by the binding below; this
            // copy is used only for measuring.
            text = Inhalt.ToString();

            if (!stringFormat.Equals(""))
            {
                text = String.Format(stringFormat, text);
            }

            // Ich möchte einen in den 3dViewport einen 2d Button einbinden
            // am besten mache ich dass, indem ich einen rechteckigen
            // viewport2dVisual3D erzeuge, in den wiederum ein 2dWPF Element
            // einfüge; die textbox ist somit das 2d Element,
            // das ich final anzeige   
            Size size = groesseBerechnen(text);

            width = size.Width;
            height = size.Height;

            // A new viewport on every draw; the old one is dropped when the children are cleared
            // at the end.
            viewport2D = new Viewport2DVisual3D();

            MeshGeometry3D triangleMesh = CreateRectangle(this.height, this.width);


            viewport2D.Geometry = triangleMesh;

            
            // IsVisualHostMaterial marks this as the material that shows the 2D text box. The
            // transparent brush keeps the rectangle itself invisible around the text.
            DiffuseMaterial material = new DiffuseMaterial(Brushes.Transparent);
            material.AmbientColor = Colors.White;
            Viewport2DVisual3D.SetIsVisualHostMaterial(material, true);
            viewport2D.Material = material;


            // gibt an, wie sich die textbox in 3d orientiert
            Transform3DGroup group = new Transform3DGroup();

            // The mesh is centred on the origin, so the rotations turn the rectangle about its own
            // centre before the translation moves it to position.
            TranslateTransform3D myTranslateTransform3D1 = new TranslateTransform3D();
            myTranslateTransform3D1.OffsetX = position.X;
            myTranslateTransform3D1.OffsetY = position.Y;
            myTranslateTransform3D1.OffsetZ = position.Z;

            RotateTransform3D rotation1 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D1 = new AxisAngleRotation3D();
            axisAngleRotation3D1.Axis = new Vector3D(0, 1, 0);
            // OneWay bindings to the view model turn every field at once whenever the camera
            // angles change, with no code in this class.
            Binding bindingForRotationX = new Binding("CameraRotationX");
            bindingForRotationX.Source = MainWindow.mainViewModel;
            bindingForRotationX.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            bindingForRotationX.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(axisAngleRotation3D1, AxisAngleRotation3D.AngleProperty, bindingForRotationX);
            rotation1.Rotation = axisAngleRotation3D1;

            RotateTransform3D rotation2 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D2 = new AxisAngleRotation3D();
            axisAngleRotation3D2.Axis = new Vector3D(1, 0, 0);
            Binding bindingForRotationY = new Binding("CameraRotationY");
            bindingForRotationY.Source = MainWindow.mainViewModel;
            bindingForRotationY.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            bindingForRotationY.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(axisAngleRotation3D2, AxisAngleRotation3D.AngleProperty, bindingForRotationY);
            rotation2.Rotation = axisAngleRotation3D2;

            RotateTransform3D rotation3 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D = new AxisAngleRotation3D();
            axisAngleRotation3D.Axis = new Vector3D(0, 0, 1);
            // A full turn about z, which leaves the orientation unchanged.
            axisAngleRotation3D.Angle = 360;
            rotation3.Rotation = axisAngleRotation3D;

            // Transforms apply in the order added: z, then x by CameraRotationY, then y by
            // CameraRotationX, then the move to position.
            group.Children.Add(rotation3);
            group.Children.Add(rotation2);
            group.Children.Add(rotation1);
            group.Children.Add(myTranslateTransform3D1);

            viewport2D.Transform = group;

            // textbox als darstellungselement in 3d
            textbox = new TextBox();
            // The text box has a transparent background and border, so only the coloured text
            // shows on the scene.
            textbox.Background = Brushes.Transparent;

            Brush brush = new SolidColorBrush(color);

            textbox.Foreground = brush;
            textbox.BorderThickness = new System.Windows.Thickness(1);
            textbox.BorderBrush = Brushes.Transparent;
            textbox.FontFamily = new FontFamily("Arial");
            textbox.FontSize = textSize;
            // Read-only and disabled, so label text shown this way cannot be focused or edited;
            // MouseEnter also skips the tooltip for it.
            if (!textAenderbar)
            {
                textbox.IsReadOnly = true;
                textbox.IsEnabled = false;

                textbox.Text = labelText;
            }

            textbox.HorizontalContentAlignment = HorizontalAlignment.Center;

            // Filters keys before the text box sees them. Setting e.Handled to true drops the key;
            // leaving it false lets it through. Branches are checked in order, so earlier keys are
            // never tested against later rules.
            textbox.PreviewKeyDown += (sender, e) =>
            {
                Key key = e.Key;


                var uiElement = sender as UIElement;

                // Empty text becomes "0" before focus moves on, so the converter never receives an
                // empty string from this path.
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                        if (((TextBox)sender).Text == "")
                        {
                            ((TextBox)sender).Text = "0";
                        }


                    if (uiElement != null)
                    {
                        uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
                else if (e.Key == Key.Escape)
                {
                    // Restores the text from the last click and selects it, so the next key
                    // overwrites it; handled, so Escape goes no further.
                    TextBox textBox = uiElement as TextBox;

                    ((TextBox)textBox).Text = oldValue;
                    ((TextBox)textBox).SelectAll();
                    e.Handled = true;
                }
                else if (e.Key == Key.OemPeriod || e.Key == Key.OemComma || e.Key == Key.Decimal)
                {
                    // With a selection the whole text is cleared first, so a separator typed over
                    // a selected "1,5" is not blocked by the old separator in it.
                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }

                   // Only one decimal separator is allowed, whether it is a point or a comma,
                   // since the text is checked for both.
                   if ((uiElement as TextBox).Text.Contains(".") || (uiElement as TextBox).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else if (key == Key.OemMinus || key == Key.Subtract)
                {
                    


                    if (((TextBox)sender).SelectedText != "")
                    {
                        ((TextBox)sender).Text = "";
                    }

                    // For the fields named here a minus passes only when the text already holds a
                    // "-", and is otherwise blocked, so these fields never gain a first minus from
                    // the keyboard.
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
                        // For all other fields a minus passes only at caret position 0 and only
                        // once. Example: with the caret before "12" it gives "-12"; with the caret
                        // after the 2 it is blocked. After the select-and-clear above, the caret
                        // is at 0, so "-" is accepted.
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
                } else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    // Shift as the only modifier blocks every key that reaches this point, such as
                    // shifted digit keys; separator and minus keys were decided above.
                    e.Handled = true;
                }
                else if ((key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9) 
                    || Key.Back.Equals(key) || Key.Delete.Equals(key) 
                    || Key.Left.Equals(key) || Key.Right.Equals(key) 
                    || Key.Home.Equals(key) || Key.End.Equals(key))
                {
                    e.Handled = false;
                }
                else
                {
                    // Ctrl combinations such as Ctrl+V end here too, because V is not in the
                    // allowed list.
                    e.Handled = true;
                }
            };
            
            // Runs when the text box loses keyboard focus. It fills empty text with "0" and either
            // flags a changed value for OnInhaltChanged or redraws.
            textbox.LostKeyboardFocus += (sender, e) =>
            {
                var uiElement = sender as UIElement;
                
                // bei leeren Feldern
                // den Wert 0 einsetzen
                if (((TextBox)sender).Text == "")
                {
                    ((TextBox)sender).Text = "0";
                }

                // The flag is set only when the text differs from the text at the last click.
                // OnInhaltChanged reads and clears it when the binding writes the value to Inhalt.
                if (oldValue != (uiElement as TextBox).Text)
                {
                    eingabeVerlassen = true;
                }
                else
                {
                    e.Handled = true;

                    // An unchanged field is rebuilt, which resets the width that the click widened
                    // and drops the raw value that the click put in.
                    this.draw();
                }
            };



            // Local to this draw call, so each redraw starts it empty again. With an empty Name,
            // the first click already takes the second branch.
            string lastTB = "";
            textbox.PreviewMouseLeftButtonUp += (sender, e) =>
            {
                var tb = sender as TextBox;
                if (tb != null)
                {
                    // The first click widens the field to at least 50 so the raw value fits; a
                    // second click on the same field moves focus on and keeps the measured width.
                    var size = Math.Max(50, width);
                    if (lastTB == Name)
                    {
                        tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        size = width;
                    }
                    else
                    {
                        lastTB = Name;
                        size = Math.Max(50, width);
                    }

                    var rectangle = CreateRectangle(height, size);
                    viewport2D.Geometry = rectangle;

                    tb.Width = size;
                    if (!tb.IsReadOnly)
                    {
                        // These six force fields show the view model value with at most two
                        // decimals, e.g. 12.345 becomes "12.35" in the current culture, instead of
                        // the formatted display text.
                        if (Name == "NzdText")
                        {
                            tb.Text = MainWindow.mainViewModel.NzdText.ToString("0.##");
                        }
                        else if (Name == "VxdText")
                        {
                            tb.Text = MainWindow.mainViewModel.VxdText.ToString("0.##");
                        }
                        else if (Name == "VydText")
                        {
                            tb.Text = MainWindow.mainViewModel.VydText.ToString("0.##");
                        }
                        else if (Name == "MxdText")
                        {
                            tb.Text = MainWindow.mainViewModel.MxdText.ToString("0.##");
                        }
                        else if (Name == "MydText")
                        {
                            tb.Text = MainWindow.mainViewModel.MydText.ToString("0.##");
                        }
                        else if (Name == "MzdText")
                        {
                            tb.Text = MainWindow.mainViewModel.MzdText.ToString("0.##");
                        }


                        // kN oder kNm am Ende entfernen
                        if (!stringFormat.Equals(""))
                        {
                            // kNm is checked first because "} kN" also matches "} kNm". Example:
                            // "{0} kNm" has " kNm" as its last 4 characters, so "12.5 kNm" becomes
                            // "12.5".
                            if (stringFormat.Contains("} kNm"))
                            {
                                tb.Text = tb.Text.Replace(stringFormat.Substring(stringFormat.Length - 4), "");
                            }
                            else if (stringFormat.Contains("} kN"))
                            {
                                tb.Text = tb.Text.Replace(stringFormat.Substring(stringFormat.Length - 3), "");
                            }
                        }

                        // Stores the raw text as the baseline for Escape and for the changed-value
                        // check on focus loss, then selects it so typing replaces it.
                        oldValue = tb.Text;
                        tb.SelectAll();
                    }
                    else
                    {
                        // Read-only fields cannot be edited, so a click passes focus straight on.
                        tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            };
            


            // Once Return is released, focus moves on to the next element.
            textbox.KeyUp += (sender, e) =>
            {
                if (!Key.Return.Equals(e.Key))
                {
                    if (sender is TextBox)
                    {
                        var str = (sender as TextBox).Text;

                        if (!stringFormat.Equals(""))
                        {
                            str = String.Format(stringFormat, str);
                        }
                    }
                }
                else
                {
                    if (sender is TextBox)
                    {
                        (sender as TextBox).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            };


            // binding an value knüpfen, soll nur updaten wenn das feld verlassen wurds
            var bindingForText = new Binding("Inhalt");
            // Two-way binding of the text to Inhalt with the LostFocus trigger, so typed text
            // reaches Inhalt, and with it OnInhaltChanged, only when the field is left.
            bindingForText.Source = this;
            bindingForText.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.LostFocus;
            bindingForText.Mode = System.Windows.Data.BindingMode.TwoWay;
            
            // Parsing and formatting use the thread culture, the same culture that Inhalt.ToString
            // and FormattedText use in this class.
            bindingForText.ConverterCulture = Thread.CurrentThread.CurrentCulture;
            bindingForText.Converter = new StringToDoubleConverter();
            if (!stringFormat.Equals(""))
            {
                // The same format as in OnInhaltChanged, so the shown text and the measured text
                // match.
                bindingForText.StringFormat = stringFormat;
            }
            BindingOperations.SetBinding(textbox, TextBox.TextProperty, bindingForText);

            // Tooltipp bei dem Textfeld
            // benötigt den Text und die Koordinaten der Maus
            textbox.MouseEnter += (sender, args) =>
            {
                // Only editable fields show the tooltip; empty tooltip text hides the shared
                // tooltip that another field may have left open.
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
                        // ToolTip
                        if (MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip == null)
                        {
                            // Created once on the 3D viewport with RelativePoint placement, so the
                            // offsets below count from the viewport's top-left corner.
                            MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip = new ToolTip
                            {
                                Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint
                            };
                        }

                        // Mouse position relative to the viewport, used to place the tooltip 5
                        // units below the pointer.
                        double mouseX = args.GetPosition(MainWindow.mainViewModel.GetMainWindow().myViewport3D).X;
                        double mouseY = args.GetPosition(MainWindow.mainViewModel.GetMainWindow().myViewport3D).Y;


                        // The shared static reference is taken from the viewport on first use;
                        // later calls reuse it for every instance.
                        if (toolTip == null)
                        {
                            toolTip = MainWindow.mainViewModel.GetMainWindow().myViewport3D.ToolTip as ToolTip;
                        }

                        toolTip.Visibility = Visibility.Visible;
                        // The text is translated on every entry, so a changed ToolTipText or
                        // resource shows the next time the mouse enters.
                        toolTip.Content = ubersetze(ToolTipText);
                        toolTip.VerticalOffset = (mouseY + 5);
                        toolTip.HorizontalOffset = (mouseX);
                    }
                }
            };
            // Hides the shared tooltip without clearing it, so the next MouseEnter only has to set
            // its content and position.
            textbox.MouseLeave += (sender, args) =>
            {
                if (toolTip != null)
                {
                    toolTip.Visibility = Visibility.Hidden;
                }
               
            };

            // The text box becomes the visual on the rectangle; with the host material it is drawn
            // as the rectangle's surface.
            viewport2D.Visual = textbox;

            // Leaves the new viewport as the only child, replacing whatever an earlier draw or
            // drawLabel added.
            this.Children.Clear();
            this.Children.Add(viewport2D);
        }

        /// <summary>
        /// Builds the label with the full measured size on a CreateRectangle mesh and a transparent
        /// host material; drawLabel differs in its half-size mesh, white material and the light set
        /// as Content.
        /// </summary>
        public void drawLabelOriginal()
        {
            int ExtaHeightX = (int)((Math.Max(MainWindow.mainViewModel.InputViewModel.DimxText, MainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
            var ExtaHeightY = (int)((Math.Max((MainWindow.mainViewModel.BetonrandYpos + MainWindow.mainViewModel.BetonrandYneg), (MainWindow.mainViewModel.BetonrandXpos + MainWindow.mainViewModel.BetonrandXneg)) - 200) / 100);

            Double value = Math.Max(ExtaHeightX, ExtaHeightY);
            // Labels start at 16 and grow by the same steps as draw, e.g. 16 + 4 = 20 for the
            // example there.
            textSize = 16;
            if (value > 0)
            {
                textSize += value;
            }

            DirectionalLight light1 = new DirectionalLight();
            light1.Color = (Color)ColorConverter.ConvertFromString("#303030");
            light1.Direction = new Vector3D(-300, -500, -300);

            DirectionalLight light2 = new DirectionalLight();
            light2.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            light2.Direction = new Vector3D(1000, 2000, 1000);


            Size size = textGroesseAufBildschirm(labelText, new FontFamily("Arial"), textSize);

            // The extra 4 covers the label's padding of 2 on each side.
            width = size.Width + 4;
            height = size.Height;
            viewport2D = new Viewport2DVisual3D();

            MeshGeometry3D triangleMesh = CreateRectangle(this.height, this.width);
            viewport2D.Geometry = triangleMesh;

            DiffuseMaterial material = new DiffuseMaterial(Brushes.Transparent);
            material.AmbientColor = Colors.White;
            Viewport2DVisual3D.SetIsVisualHostMaterial(material, true);
            viewport2D.Material = material;

            // gibt an, wie sich die textbox in 3d orientiert
            Transform3DGroup group = new Transform3DGroup();

            TranslateTransform3D myTranslateTransform3D1 = new TranslateTransform3D();
            myTranslateTransform3D1.OffsetX = position.X;
            myTranslateTransform3D1.OffsetY = position.Y;
            myTranslateTransform3D1.OffsetZ = position.Z;

            RotateTransform3D rotation1 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D1 = new AxisAngleRotation3D();
            axisAngleRotation3D1.Axis = new Vector3D(0, 1, 0);
            Binding bindingForRotationX = new Binding("CameraRotationX");
            bindingForRotationX.Source = MainWindow.mainViewModel;
            bindingForRotationX.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            bindingForRotationX.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(axisAngleRotation3D1, AxisAngleRotation3D.AngleProperty, bindingForRotationX);
            rotation1.Rotation = axisAngleRotation3D1;

            RotateTransform3D rotation2 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D2 = new AxisAngleRotation3D();
            axisAngleRotation3D2.Axis = new Vector3D(1, 0, 0);
            Binding bindingForRotationY = new Binding("CameraRotationY");
            bindingForRotationY.Source = MainWindow.mainViewModel;
            bindingForRotationY.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            bindingForRotationY.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(axisAngleRotation3D2, AxisAngleRotation3D.AngleProperty, bindingForRotationY);
            rotation2.Rotation = axisAngleRotation3D2;

            RotateTransform3D rotation3 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D = new AxisAngleRotation3D();
            axisAngleRotation3D.Axis = new Vector3D(0, 0, 1);
            axisAngleRotation3D.Angle = 360;
            rotation3.Rotation = axisAngleRotation3D;

            group.Children.Add(rotation3);
            group.Children.Add(rotation2);
            group.Children.Add(rotation1);
            group.Children.Add(myTranslateTransform3D1);

            viewport2D.Transform = group;


            // textbox als darstellungselement in 3d
            textLabel = new Label();
            textLabel.Content = labelText;
            // Axis labels "x", "y" and "z" have no background; all other labels get a white
            // background behind the text.
            if (labelText == "x" || labelText == "y" || labelText == "z")
            {
                textLabel.Background = Brushes.Transparent;
            }
            else
            {
                textLabel.Background = Brushes.White;
            }

            textLabel.Padding = new Thickness(2, 0, 2, 0);

            Brush brush = new SolidColorBrush(color);

            textLabel.Foreground = brush;

            textLabel.FontFamily = new FontFamily("Arial");
            textLabel.FontSize = textSize;

            viewport2D.Visual = textLabel;

            this.Children.Clear();
            this.Children.Add(viewport2D);
        }

        /// <summary>
        /// Builds a read-only Label instead of a TextBox. Unlike draw, it sets no key, focus or
        /// tooltip handlers and no binding to Inhalt.
        /// </summary>
        public void drawLabel()
        {
            int ExtaHeightX = (int)((Math.Max(MainWindow.mainViewModel.InputViewModel.DimxText, MainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
            var ExtaHeightY = (int)((Math.Max((MainWindow.mainViewModel.BetonrandYpos + MainWindow.mainViewModel.BetonrandYneg), (MainWindow.mainViewModel.BetonrandXpos + MainWindow.mainViewModel.BetonrandXneg)) - 200) / 100);

            Double value = Math.Max(ExtaHeightX, ExtaHeightY);
            textSize = 16;
            if (value > 0)
            {
                textSize += value;
            }

            DirectionalLight light1 = new DirectionalLight();
            light1.Color = (Color)ColorConverter.ConvertFromString("#303030");
            light1.Direction = new Vector3D(-1000, -500, -1000);
            // The ModelVisual3D's own Content is set to this light, next to the viewport child
            // added at the end.
            this.Content = light1;

            DirectionalLight light2 = new DirectionalLight();
            light2.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            light2.Direction = new Vector3D(1000, 2000, 1000);



            Size size = textGroesseAufBildschirm(labelText, new FontFamily("Arial"), textSize);

            // Half sizes, because the mesh below spans from -width to +width. Example: a measured
            // 30 by 18 label gives width 17 and height 9, so the quad covers 34 by 18.
            width = (size.Width + 4) / 2;
            height = (size.Height) / 2;
            
            viewport2D = new Viewport2DVisual3D();


            MeshGeometry3D triangleMesh = CreateRectangle(this.height, this.width);

            
            // Vertex order is top-left, top-right, bottom-right, bottom-left. The texture runs
            // from u = 1 on the left to u = 0 on the right, matching CreateRectangle.
            MeshGeometry3D mesh = new MeshGeometry3D();
            mesh.TriangleIndices = new Int32Collection(new int[] { 0, 1, 2, 2, 3, 0 });
            mesh.TextureCoordinates = new PointCollection(new Point[] { new Point(1, 0), new Point(0, 0), new Point(0, 1), new Point(1, 1) });
            mesh.Positions = new Point3DCollection(new Point3D[] { new Point3D(-width, height, 0), new Point3D(width, height, 0), new Point3D(width, -height, 0), new Point3D(-width, -height, 0) });

            viewport2D.Geometry = mesh;

            // A white host material, so the label face is opaque even where the label background
            // is transparent.
            DiffuseMaterial material = new DiffuseMaterial(Brushes.White);
            material.AmbientColor = Colors.White;
            Viewport2DVisual3D.SetIsVisualHostMaterial(material, true);
            viewport2D.Material = material;

            // gibt an, wie sich die textbox in 3d orientiert
            Transform3DGroup group = new Transform3DGroup();

            TranslateTransform3D myTranslateTransform3D1 = new TranslateTransform3D();
            myTranslateTransform3D1.OffsetX = position.X;
            myTranslateTransform3D1.OffsetY = position.Y;
            myTranslateTransform3D1.OffsetZ = position.Z;

            RotateTransform3D rotation1 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D1 = new AxisAngleRotation3D();
            axisAngleRotation3D1.Axis = new Vector3D(0, 1, 0);
            Binding bindingForRotationX = new Binding("CameraRotationX");
            bindingForRotationX.Source = MainWindow.mainViewModel;
            bindingForRotationX.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            bindingForRotationX.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(axisAngleRotation3D1, AxisAngleRotation3D.AngleProperty, bindingForRotationX);
            rotation1.Rotation = axisAngleRotation3D1;

            RotateTransform3D rotation2 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D2 = new AxisAngleRotation3D();
            axisAngleRotation3D2.Axis = new Vector3D(1, 0, 0);
            Binding bindingForRotationY = new Binding("CameraRotationY");
            bindingForRotationY.Source = MainWindow.mainViewModel;
            bindingForRotationY.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            bindingForRotationY.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(axisAngleRotation3D2, AxisAngleRotation3D.AngleProperty, bindingForRotationY);
            rotation2.Rotation = axisAngleRotation3D2;

            RotateTransform3D rotation3 = new RotateTransform3D();
            AxisAngleRotation3D axisAngleRotation3D = new AxisAngleRotation3D();
            axisAngleRotation3D.Axis = new Vector3D(0, 0, 1);
            axisAngleRotation3D.Angle = 360;
            rotation3.Rotation = axisAngleRotation3D;

            group.Children.Add(rotation3);
            group.Children.Add(rotation2);
            group.Children.Add(rotation1);
            group.Children.Add(myTranslateTransform3D1);

            viewport2D.Transform = group;


            // textbox als darstellungselement in 3d
            textLabel = new Label();
            textLabel.Content = labelText;
            if (labelText == "x" || labelText == "y" || labelText == "z")
            {
                textLabel.Background = Brushes.Transparent;
            }
            else
            {
                textLabel.Background = Brushes.White;
            }

            textLabel.Padding = new Thickness(2, 0, 2, 0);

            Brush brush = new SolidColorBrush(color);

            textLabel.Foreground = brush;

            textLabel.FontFamily = new FontFamily("Arial");
            textLabel.FontSize = textSize;

            viewport2D.Visual = textLabel;

            this.Children.Clear();
            this.Children.Add(viewport2D);
        }


        /// <summary>
        /// übersetzt einen key in einen lokalisierten Text
        /// 
        /// diesem kann ein Praefix oder Postfix in der Form key[text] bzw [text]key angehängt werden
        /// 
        /// ermöglicht das tooltipps dynamisch weiter Werte anzeigen
        /// </summary>
        /// <param name="key"></param>
        private string ubersetze(string key)
        {
            // Each marked-up segment is translated separately, and the results are joined with
            // spaces.
            List<String> strings = new List<string>();
            string sstart = "";
            string send = "";
            string ergebnis = "";
            string updateString = "";

            // Segments are cut out of the key one at a time until no marked segment is left.
            // Example: "[txt]A[/txt][txt]B[/txt]" gives the list "A", "B". Without the marker, the
            // whole key is one segment.
            if (key.Contains("[txt]"))
            {
                while (key.Contains("[txt]") && key.Contains("[/txt]"))
                {
                    sstart = key;
                    // The start is moved past the 5 characters of "[txt]", so the substring holds
                    // only the inner text.
                    int start = key.IndexOf("[txt]", 0) + 5;
                    int ende = key.IndexOf("[/txt]", 0);
                    int length = ende - start;

                    sstart = sstart.Substring(start, length);


                    start = key.IndexOf("[txt]", 0);
                    ende = key.IndexOf("[/txt]", 0)+6;

                    // The removal covers the 6 characters of "[/txt]" as well, so the next pass
                    // finds the next segment at the front.
                    updateString = key.Remove(start, ende-start);

                    key = updateString;

                    strings.Add(sstart);
                }
            }
            else
            {
                strings.Add(key);
            }


        // updateString is empty here in both branches, so the result is the segments joined with
        // spaces and always starts with one space.
        for (int i = 0; i < strings.Count(); i++)
            {
                string k = strings[i];

                try
                {

                    if (k.Contains(":::"))
                    {
                        // Example: "KeyA:::" splits at the first "::", giving the key "KeyA" and
                        // the remainder ":", which adds ": " below and also fills [placeholder]
                        // with ":".
                        sstart = k;
                        int start = sstart.IndexOf("::", 0);
                        sstart = sstart.Substring(start + 2);
                        k = k.Substring(0, start);
                    }
                    else if (k.Contains("::"))
                    {
                        // Example: "KeyB::12 mm" looks up "KeyB" and puts "12 mm" in for
                        // [placeholder]. The "::" forms are checked first, so a [1] part is not
                        // parsed when "::" is present.
                        sstart = k;
                        int start = sstart.IndexOf("::", 0);
                        sstart = sstart.Substring(start + 2);
                        k = k.Substring(0, start);
                    }
                    else if (k.Contains("[1]"))
                    {
                        // Text between [1] and [/1] becomes the value for [placeholder] and is
                        // removed, with its markers, from the key.
                        sstart = k;
                        int start = sstart.IndexOf("[1]", 0) + 3;
                        int end = sstart.IndexOf("[/1]", 0);
                        sstart = sstart.Substring(start, end - start);
                        k = k.Replace("[1]" + sstart + "[/1]", "");
                    }
                    else
                    {
                        sstart = "";
                    }

                    if (k.Contains("[2]"))
                    {
                        // Text between [2] and [/2] fills [placeholder2]; it is parsed in every
                        // case, independent of the prefix forms above.
                        send = k;
                        int start = send.IndexOf("[2]", 0) + 3;
                        int end = send.IndexOf("[/2]", 0);
                        send = send.Substring(start, end - start);
                        k = k.Replace("[2]" + send + "[/2]", "");
                    }
                    else
                    {
                        send = "";
                    }

                    // The remaining key is looked up in the application resources;
                    // Application.FindResource throws when the key is missing.
                    ergebnis = Application.Current.FindResource(k).ToString();

                    // Only the ":::" form leaves exactly ":" as the remainder, which adds ": "
                    // after the translation.
                    if (sstart == ":")
                    {
                        ergebnis += ": ";
                    }

                    if (sstart != "")
                    {
                        ergebnis = ergebnis.Replace("[placeholder]", sstart);
                    }

                    if (send != "")
                    {
                        ergebnis = ergebnis.Replace("[placeholder2]", send);
                    }

                }
                catch (Exception e)
                {
                    // Any failure, such as a missing resource or missing closing marker, shows the
                    // segment's raw text, markers included.
                    ergebnis = strings[i];
                }

                // Each result is appended after a space, so "A" and "B" translated to "tA" and
                // "tB" give " tA tB".
                updateString = updateString + " " + ergebnis;

            }

            return updateString;
        }

        //textSizeTextbox
        public Size groesseBerechnen(string text)
        {
            // Returns the measured text size plus 7 in width and 5 in height as padding. The
            // checks below change the width and height fields, not the returned size.
            Size size = textGroesseAufBildschirm(text, new FontFamily("Arial"), textSize);
            size.Width = size.Width + 7;
            if (width < 7.1)
            {
                width = 10;
            }
            size.Height = size.Height + 5;
            if (height < 6)
            {
                height = 15;
            }

            return size;
        }

        // setzt die breite des feldes fix und berechnet die breite des Textfeldes
        public void breiteBerechnen(string text)
        {
            // Like the resize in OnInhaltChanged, but it writes width and height straight into the
            // fields, with a width of at least 10 and a height of at least 15 for tiny
            // measurements.
            if (this.viewport2D == null)
            {
                this.viewport2D = new Viewport2DVisual3D();
            }

            Size size = textGroesseAufBildschirm(text, new FontFamily("Arial"), textSize);
            width = size.Width + 7;
            if (width < 7.1)
            {
                width = 10;
            }
            height = size.Height + 5;
            if (height < 6)
            {
                height = 15;
            }
            var rect = CreateRectangle(height, width);
            // textbox must already exist, that is, draw must have run, before this is called.
            textbox.Width = width;
            textbox.TextAlignment = TextAlignment.Center;
            viewport2D.Geometry = rect;

            viewport2D.Visual = textbox;
            
            this.Children.Clear();
            this.Children.Add(viewport2D);
        }

        // berechnet die Größe des Textes auf dem Bildschirm
        public Size textGroesseAufBildschirm(string s, FontFamily font, double fontSize)
        {
            FormattedText text;
            double d;
            // Numbers with a separator are measured with only one decimal digit, so the field is
            // sized for that and not for every digit.
            if (Double.TryParse(s, out d) && (s.Contains(",") || s.Contains(".")))
            {
                char sep = '.';
                if (s.Contains(","))
                {
                    sep = ',';
                }

                string[] split = s.Split(new char[] { sep });

               // Example: "12.345" is measured as "12.3", and "1.234,5" with comma as separator as
               // "1.234,5", using the integer part, the separator and the first digit of the last
               // piece.
               text = new FormattedText(split[0] + sep + split[split.Length-1].Substring(0,1), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, font.GetTypefaces().First(), fontSize, Brushes.Black);
            }
            else
            {
                text = new FormattedText(s, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, font.GetTypefaces().First(), fontSize, Brushes.Black);
            }
            
            return new Size(text.Width, text.Height);
        }

        public void setFarbe(String newName, Color newValue)
        {
            // The colour changes only when the name matches, but the field is always redrawn.
            // Label instances are redrawn as labels, all others as text boxes.
            if (name.Equals(newName))
            {
                color = newValue;
            }

            if (textAenderbar)
            {
                this.draw();
            }
            else
            {
                this.drawLabel();
            }
        }


        /// <summary>
        /// Builds a flat rectangle centred on the origin in the z = 0 plane, of full width by
        /// height, as two triangles.
        /// </summary>
        public static MeshGeometry3D CreateRectangle(double height, double width)
        {
            var m = new MeshGeometry3D();
            m.Positions = new Point3DCollection();
            m.Normals = new Vector3DCollection();
            m.TriangleIndices = new Int32Collection();
            m.TextureCoordinates = new PointCollection();


            // Vertices 0 to 3 are bottom-left, top-left, bottom-right and top-right, at half width
            // and half height from the centre.
            m.Positions.Add(new Point3D(-width / 2, -height / 2, 0));
            m.Positions.Add(new Point3D(-width / 2, height / 2, 0));
            m.Positions.Add(new Point3D(width / 2, -height / 2, 0));
            m.Positions.Add(new Point3D(width / 2, height / 2, 0));


            m.Normals.Add(new Vector3D(0, 0, 1));
            m.Normals.Add(new Vector3D(0, 0, 1));
            m.Normals.Add(new Vector3D(0, 0, 1));
            m.Normals.Add(new Vector3D(0, 0, 1));

            
            // u runs from 1 at the left to 0 at the right, and v from 1 at the bottom to 0 at the
            // top, so the hosted visual reads unmirrored when seen from the negative z side.
            m.TextureCoordinates.Add(new Point(1, 1));
            m.TextureCoordinates.Add(new Point(1, 0));
            m.TextureCoordinates.Add(new Point(0, 1));
            m.TextureCoordinates.Add(new Point(0, 0));

            // The triangles 0-1-2 and 3-2-1 are wound clockwise when seen from +z, so their front
            // face is the negative z side that the texture coordinates suit.
            m.TriangleIndices.Add(0);
            m.TriangleIndices.Add(1);
            m.TriangleIndices.Add(2);
            m.TriangleIndices.Add(3);
            m.TriangleIndices.Add(2);
            m.TriangleIndices.Add(1);

            return m;
        }

        private static double getLaenge(Point3D pA, Point3D pB)
        {
            // Euclidean distance between two points, e.g. (0,0,0) and (3,4,0) give 5.
            Point3D pAbstand = new Point3D((pB.X - pA.X), ((pB.Y - pA.Y)), (pB.Z - pA.Z));
            return Math.Sqrt(Math.Pow(pAbstand.X, 2) + Math.Pow(pAbstand.Y, 2) + Math.Pow(pAbstand.Z, 2));
        }


        private static bool dEquals(Object d1, Object d2)
        {
            // True only for two doubles within 1e-36 of each other or for two equal booleans;
            // mixed types, such as a boxed int with a double, give false.
            if (d1 is double && d2 is double)
            {
                double dd1 = (double)d1, dd2 = (double)d2;
                // The tolerance is far below any useful input value, so in practice this acts as
                // an exact comparison.
                if (dd1 <= dd2 + 1e-36 && dd1 >= dd2 - 1e-36)
                    return true;
            }
            else if (d1 is Boolean && d2 is Boolean && (Boolean)d1 == (Boolean)d2)
                return true;
            return false;
        }
    }
}
