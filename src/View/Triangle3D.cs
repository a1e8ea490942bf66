/*
 * Draws one coloured, clickable triangle in a 3D view. draw() rebuilds the model from three points
 * and the current color. Hovering sets FeldMarkiert, whose callback turns the triangle red, and
 * leaving turns it black. Releasing the left button over a triangle named linksD, rechtsD, hintenD
 * or vorneD toggles the matching edge flag on the input view model. A RaenderAction is then run
 * with a matching item key.
 */
using AnchorDesign.Actions;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    public class Triangle3D : UIElement3D
    {
        private Point3D p0;
        private Point3D p1;
        private Point3D p2;
        private Color color;
        private string name;

        /// <summary>
        /// The colour passed to the constructor is lost after the first hover. On leave the
        /// triangle becomes black whatever its starting colour was.
        /// </summary>
        private static void OnFeldMarkiertPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            bool alterBool = (bool)e.OldValue;
            bool neuerBool = (bool)e.NewValue;
            if (alterBool != neuerBool)
            {
                if (neuerBool == true)
                {
                    ((Triangle3D)d).color = System.Windows.Media.Colors.Red;
                    ((Triangle3D)d).draw();
                }
                else
                {
                    ((Triangle3D)d).color = System.Windows.Media.Colors.Black;
                    ((Triangle3D)d).draw();
                }

            }

        }
        public bool FeldMarkiert
        {
            get { return (bool)GetValue(FeldMarkiertProperty); }
            set { SetValue(FeldMarkiertProperty, value); }
        }
        /// <summary>
        /// Only the parent's last child is refreshed, and only if it is a Triangle3D; that may be
        /// another triangle, not this one.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            var _parent = VisualTreeHelper.GetParent(this);
            if (_parent != null && _parent is ModelVisual3D)
            {
                var j = ((ModelVisual3D)_parent).Children.Last();
                if (j is Triangle3D)
                {
                    // Need to reset the visual's model in order for the new light(s) to take effect
                    Triangle3D _Feld = (Triangle3D)j;
                    var _vis = _Feld.Visibility;
                    _Feld.Visibility = Visibility.Hidden;
                    _Feld.Visibility = _vis;
                }
            }
            base.OnVisualParentChanged(oldParent);
        }


        public Triangle3D()
        {
            p0 = new Point3D();
            p1 = new Point3D();
            p2 = new Point3D();
            color = System.Windows.Media.Colors.Black;
            name = "";
            draw();
        }
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            FeldMarkiert = true;

            // Marking the event handled keeps the hover from bubbling up to parent 3D elements.
            e.Handled = true;
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            FeldMarkiert = false;
            e.Handled = true;
        }
        /// <summary>
        /// Mapping: linksD toggles RandLinksChecked with key randLinks, rechtsD toggles
        /// RandRechtsChecked with randRechts, hintenD toggles RandObenChecked with randOben, and
        /// vorneD toggles RandUntenChecked with randUnten. The flag is flipped before the action
        /// runs, so the action sees the new value.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (name == null)
            {
                return;
            }
            if (name.Equals("linksD") || name.Equals("rechtsD") || name.Equals("vorneD") || name.Equals("hintenD"))
            {
                string item = "randLinks";
                if (name.Equals("linksD"))
                {
                    MainWindow.mainViewModel.InputViewModel.RandLinksChecked = !MainWindow.mainViewModel.InputViewModel.RandLinksChecked;
                }
                if (name.Equals("rechtsD"))
                {
                    item = "randRechts";
                    MainWindow.mainViewModel.InputViewModel.RandRechtsChecked = !MainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
                }
                if (name.Equals("hintenD"))
                {
                    item = "randOben";
                    MainWindow.mainViewModel.InputViewModel.RandObenChecked = !MainWindow.mainViewModel.InputViewModel.RandObenChecked;
                }
                else if (name.Equals("vorneD"))
                {
                    item = "randUnten";
                    MainWindow.mainViewModel.InputViewModel.RandUntenChecked = !MainWindow.mainViewModel.InputViewModel.RandUntenChecked;
                }
                RaenderAction action = new RaenderAction();
                action.Execute(item);
            }
        }
        public Triangle3D(Point3D p0, Point3D p1, Point3D p2, System.Windows.Media.Color color, string name)
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
            this.color = color;
            this.name = name;

            draw();

        }
        /// <summary>
        /// Setting Name does not redraw, and it changes which click handling applies.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Builds a new mesh on every call and replaces Visual3DModel. The index order 0, 2, 1
        /// makes the front face the side from which p0, p2, p1 appear counter-clockwise. Only
        /// Material is set, not BackMaterial, so the triangle is invisible from the back.
        /// </summary>
        public void draw()
        {
            MeshGeometry3D prisme = new MeshGeometry3D();
            prisme.Positions.Add(p0);
            prisme.Positions.Add(p1);
            prisme.Positions.Add(p2);
            prisme.TriangleIndices.Add(0);
            prisme.TriangleIndices.Add(2);
            prisme.TriangleIndices.Add(1);
            prisme.TextureCoordinates.Add(new System.Windows.Point(0, 0));
            prisme.TextureCoordinates.Add(new System.Windows.Point(1, 0));
            prisme.TextureCoordinates.Add(new System.Windows.Point(1, 0));
            DiffuseMaterial myVerticalMaterial = new DiffuseMaterial(new System.Windows.Media.SolidColorBrush(color));
            GeometryModel3D myVerticalModel = new GeometryModel3D(prisme, myVerticalMaterial);
            Visual3DModel = myVerticalModel;
        }

        /// <summary>
        /// Default false, so a new triangle starts in the colour it was built with.
        /// </summary>
        public static readonly DependencyProperty FeldMarkiertProperty =
            DependencyProperty.Register("FeldMarkiert", typeof(bool), typeof(Triangle3D),
                new PropertyMetadata(false, OnFeldMarkiertPropertyChanged));
    }
}
