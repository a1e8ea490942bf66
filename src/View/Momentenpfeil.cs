/*
 * Draws a curved arrow in a WPF 3D scene as a torus with a cone at its start and, when dyna is
 * set, a second cone at its end. Each instance holds its lighting in Content and its geometry in
 * Children, so redrawing clears only the geometry. The constructor with parameters draws the parts
 * and then places them by rotating about an axis through the origin and moving them to a center
 * point. Mouse notifications from the child parts are passed up to a parent Lastpfeile.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Converters;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.Media3D.Converters;
using AnchorDesign.Backend;

namespace AnchorDesign.View
{
    public class Momentenpfeil : ModelVisual3D
    {

        /// <summary>
        /// Shared by all instances; each call to setSzene replaces both with new lights, so these
        /// fields refer to the lights of the most recently built arrow.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;
        private static Random zufall = new Random();
        /// <summary>
        /// Next serial to hand out; each non-design constructor copies it to serialID and then
        /// increments it, so the first arrow gets 842 and the next 843.
        /// </summary>
        private static int classSerial = 842;
        private String name;
        private Vector3D axis;
        private double angle;
        private Vector3D center;
        private Color color;
        public int serialID;

        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
                // Redraws only if geometry already exists. The dyna flag is recovered from the
                // child count: the torus and start cone make two children and a third is the end
                // cone, so a count of 3 redraws with both cones.
                if (this.Children.Count > 0)
                {
                    bool dyna = this.Children.Count > 2;
                    this.Children.Clear();
                    zeichneBauteil(dyna);
                }
            }
        }

        //Event-Empfänger
        public void empfangeKindBenachrichtigung(object sender, String eventName, MouseButtonEventArgs e)
        {
            // Forwards only when the direct visual parent is a Lastpfeile, passing this arrow as
            // sender; otherwise the notification goes nowhere.
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            if (parent is Lastpfeile)
            {
                ((Lastpfeile)parent).empfangeKindBenachrichtigung(this, eventName, e);
            }
        }

        public void positioniereBauteil(Vector3D achse, double winkel, Vector3D position)
        {

            // The group applies its children in order, so the arrow is first rotated about the
            // origin and then moved to position; in the reverse order it would swing around the
            // origin instead of turning in place.
            Transform3DGroup tGroup = new Transform3DGroup();

            tGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(achse, winkel)));
            tGroup.Children.Add(new TranslateTransform3D(position));
            this.Transform = tGroup;
        }

        /**
         * Konstruktor für das XAML-Rendering
         */
        public Momentenpfeil()
        {
            // In the designer the arrow stays empty and takes no serial.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.serialID = classSerial;
            classSerial++;

            this.Content = setSzene();
            // Draws with the color field still unset and no transform, so the arrow sits at the
            // origin.
            zeichneBauteil(false);
        }

        public Momentenpfeil(Vector3D axis, double angle, Vector3D center, Color color, bool dyna = false, String name = "")
        {

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.serialID = classSerial;
            classSerial++;

            this.axis = axis;
            this.center = center;
            this.name = name;
            this.angle = angle;

            this.color = color;

            this.Content = setSzene();
            zeichneBauteil(dyna);
            positioniereBauteil(axis, angle, center);
        }

        private Model3DGroup setSzene()
        {

            Model3DGroup mGroup = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            mGroup.Children.Add(myDirectionalLight);
            mGroup.Children.Add(myDirectionalLightBack);

            return mGroup;
        }


       
        private void zeichneBauteil(Boolean dyna)
        {
            // Child order is torus, start cone, then the optional end cone; the Color setter
            // relies on this count when it infers dyna.
            Torus3D tmp = new Torus3D(25, new Vector3D(0, 0, 0), new System.Windows.Media.Media3D.Point3D(0, 0, 0), color, 0);
            this.Children.Add(tmp);
            Cone3D konusAnfang = new Cone3D(3, new Vector3D(0, 0, 1), tmp.Startpunkt, Color, 160, false);
            this.Children.Add(konusAnfang);

            if (dyna == true)
            {
                Cone3D konusEnde = new Cone3D(3, new Vector3D(0, 0, 1), tmp.Endpunkt, Color, 270, false);
                this.Children.Add(konusEnde);
            }
        }



        //Hilfsfunktion
        private static Boolean dEquals(Object d1, Object d2)

        {

            // Two doubles within 1e-36 of each other, or two equal bools, count as equal; any
            // other pair of types gives false.
            if (d1 is double && d2 is double)

            {

                double a = (double)d1;

                double b = (double)d2;

                if (a <= b + 1e-36 && a >= b - 1e-36)

                {

                    return true;

                }

            }

            if (d1 is bool && d2 is bool)

            {

                if ((bool)d1 == (bool)d2)

                {

                    return true;

                }

            }

            return false;


        }


    }
}
