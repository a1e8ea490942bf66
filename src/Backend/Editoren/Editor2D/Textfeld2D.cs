/*
 * Defines a text box control for the 2D editor whose geometry is held in public fields: start and
 * end points, width, height, text size, zoom state, direction and a numeric content value. It
 * derives from TextBox but also creates a separate inner TextBox in its main constructor, so
 * styling is split between the control itself and the textbox field. A copy constructor duplicates
 * another instance's fields. A parameterless constructor fills in defaults outside design mode.
 * Every instance reads the anchor group editor view model from MainWindow.mainViewModel when it is
 * created.
 */
using AnchorDesign.View.ViewModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace AnchorDesign.Backend.Editoren.Editor2D
{
    public class Textfeld2D : TextBox
    {
        public int TextBoxId { get; set; }

        public Point2D TextBoxstart;
        public Point2D TextBoxend;

        public double TextBoxWidth;
        public double TextBoxHeight;

        public double TextSize;
        public double ZommState;

        public double TextDegreeDirection;

        public double TextboxInhalt;

        public TextBox textbox;
        /// <summary>
        /// The field initializer runs before every constructor body, even in design mode, so
        /// MainWindow.mainViewModel is read for each instance.
        /// </summary>
        private readonly AnkergruppenEditorViewModel viewModel = MainWindow.mainViewModel.AnkerGruppenEditorViewModel;
        private Color color;
        /// <summary>
        /// Defaults to false and is set to true only by the parameterless constructor.
        /// </summary>
        private bool textAenderbar;

        /// <summary>
        /// Copies all nine arguments into fields. The font, colours and border are applied to the
        /// inner textbox, while only BorderThickness and Foreground are set on this control itself.
        /// </summary>
        public Textfeld2D(double TextBoxWidth, double TextBoxHeight, double TextSize, double ZommState, double TextDegreeDirection, int TextBoxId, double TextboxInhalt, Point2D TextBoxstart, Point2D TextBoxend)
        {
            this.TextBoxWidth = TextBoxWidth;
            this.TextBoxHeight = TextBoxHeight;
            this.TextSize = TextSize;
            this.ZommState = ZommState;
            this.TextDegreeDirection = TextDegreeDirection;
            this.TextBoxId = TextBoxId;
            this.TextboxInhalt = TextboxInhalt;
            this.TextBoxstart = TextBoxstart;
            this.TextBoxend = TextBoxend;
            this.TextBoxWidth = TextBoxWidth;
            this.TextBoxHeight = TextBoxHeight;
            BorderThickness = new Thickness(0);

            textbox = new TextBox();
            Foreground = Brushes.Black;
            textbox.Background = Brushes.Transparent;
            color = Colors.Black;
            Brush foreground = new SolidColorBrush(color);
            textbox.Foreground = foreground;
            textbox.BorderThickness = new Thickness(0);
            textbox.BorderBrush = Brushes.Transparent;
            textbox.FontFamily = new FontFamily("Arial");

            // Wenn der Text im Textfeld nicht änderbar sein soll      
            if (!textAenderbar)
            {
                // In this constructor textAenderbar is still false, so the inner textbox is always
                // made read-only and disabled here.
                textbox.IsReadOnly = true;
                textbox.IsEnabled = false;
            }

            textbox.LostKeyboardFocus += (sender, e) =>
            {
            };
        }
        /// <summary>
        /// These lower-case properties wrap the public fields one to one, and the copy constructor
        /// reads the source through them.
        /// </summary>
        public double textBoxWidth
        {
            get { return this.TextBoxWidth; }
            set { this.TextBoxWidth = value; }
        }

        public double textBoxHeight
        {
            get { return this.TextBoxHeight; }
            set { this.TextBoxHeight = value; }
        }

        public double textSize
        {
            get { return this.TextSize; }
            set { this.TextSize = value; }
        }

        public double zommState
        {
            get { return this.ZommState; }
            set { this.ZommState = value; }
        }

        public double textDegreeDirection
        {
            get { return this.TextDegreeDirection; }
            set { this.TextDegreeDirection = value; }
        }

        public int textBoxId
        {
            get { return this.TextBoxId; }
            set { this.TextBoxId = value; }
        }

        /// <summary>
        /// Copies field by field. textbox is a reference, so the copy and the source share one
        /// inner TextBox, and color, textAenderbar and this control's own styling are not copied.
        /// </summary>
        public Textfeld2D(Textfeld2D copy)
        {
            this.TextBoxWidth = copy.textBoxWidth;
            this.TextBoxHeight = copy.textBoxHeight;
            this.TextSize = copy.textSize;
            this.ZommState = copy.zommState;
            this.TextDegreeDirection = copy.textDegreeDirection;
            this.TextBoxId = copy.textBoxId;
            this.TextboxInhalt = copy.TextboxInhalt;
            this.TextBoxstart = copy.TextBoxstart;
            this.TextBoxend = copy.TextBoxend;
            this.textbox = copy.textbox;
        }

        /// <summary>
        /// Design mode sets nothing. Otherwise the defaults are width 20, height 15, content 0,
        /// black, start and end at (0, 0), and editable text. The textbox field is not assigned by
        /// this constructor.
        /// </summary>
        public Textfeld2D()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {

            }
            else
            {
                TextBox textBox = textbox;
                textBoxHeight = 15;
                textBoxWidth = 20;
                TextboxInhalt = 0;
                color = Colors.Black;
                textDegreeDirection = new Point2D(0, 0).X;
                TextBoxstart = new Point2D(0, 0);
                TextBoxend = new Point2D(0, 0);
                textAenderbar = true;
            }
        }


        /// <summary>
        /// Toggles the inner textbox's layout scale. At exactly 1 it animates both axes to 1.5 over
        /// 600 ms, and any other scale animates back to 1. A missing or non-scale LayoutTransform
        /// is first replaced by a 1:1 ScaleTransform.
        /// </summary>
        private void btnAnimate_Click(object sender, MouseWheelEventArgs e)
        {
            ScaleTransform scaleTransform = textbox.LayoutTransform as ScaleTransform;
            if (scaleTransform == null)
            {
                scaleTransform = new ScaleTransform(1, 1);
                textbox.LayoutTransform = scaleTransform;
            }

            var animation = new DoubleAnimation { Duration = new Duration(System.TimeSpan.FromMilliseconds(600)) };
            if (scaleTransform.ScaleX == 1)
            {
                animation.To = 1.5;
            }
            else
            {
                animation.To = 1;
            }

            // One animation object drives both ScaleX and ScaleY, so the two axes stay equal.
            scaleTransform.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
            scaleTransform.BeginAnimation(ScaleTransform.ScaleYProperty, animation);
        }
    }
}
