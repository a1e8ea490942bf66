/*
 * Builds a tube mesh along an open arc in the element's local xy plane, then turns it about achse
 * and moves it to position. The two arc ends are mapped through the same transform so callers can
 * put arrow tips there. draw reads radius and color, so both are set before it runs. Startpunkt
 * and Endpunkt are computed once and do not follow later changes to Transform.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// Offener Ring (Bogen eines Torus) für Momentenpfeile: Mittellinie mit dem Radius radius um
    /// den Ursprung in der xy-Ebene, von 340° gegen den Uhrzeigersinn über 290° bis 270°; um achse
    /// mit winkel (Grad) gedreht und an position verschoben. Startpunkt und Endpunkt sind die
    /// Bogenenden im Koordinatensystem des Elternelements (dort sitzen die Pfeilspitzen).
    /// </summary>
    public class Torus3D : UIElement3D
    {
        /// <summary>
        /// The arc runs from 340° for 290°, ending at 630°, that is 270°, so a 70° gap stays open
        /// between 270° and 340°.
        /// </summary>
        private static double startWinkel = 340;
        private static double bogenWinkel = 290;
        /// <summary>
        /// 37 rings of 8 vertices each give 296 positions; vertex j of ring i has index i * 8 + j.
        /// </summary>
        private static int bogenSegmente = 36;
        private static int rohrSegmente = 8;
        private static double rohrRadius = 1.5;
        private int radius;
        private Color color;
        private Point3D startpunkt;
        private Point3D endpunkt;

        public Point3D Startpunkt
        {
            get { return startpunkt; }
        }

        public Point3D Endpunkt
        {
            get { return endpunkt; }
        }

        public Torus3D(int radius, Vector3D achse, Point3D position, Color color, int winkel)
        {
            this.radius = radius;
            this.color = color;
            draw();

            Transform3DGroup tGroup = new Transform3DGroup();
            tGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(achse, winkel)));
            tGroup.Children.Add(new TranslateTransform3D(position.X, position.Y, position.Z));
            this.Transform = tGroup;

            // Example: with radius 20 the local start is (20·cos 340°, 20·sin 340°, 0) ≈ (18.79,
            // -6.84, 0) and the end at 630° is (0, -20, 0), both then rotated and moved.
            double ws = Math.PI / 180 * startWinkel;
            double we = Math.PI / 180 * (startWinkel + bogenWinkel);
            startpunkt = tGroup.Transform(new Point3D(radius * Math.Cos(ws), radius * Math.Sin(ws), 0));
            endpunkt = tGroup.Transform(new Point3D(radius * Math.Cos(we), radius * Math.Sin(we), 0));
        }

        public void draw()
        {
            MeshGeometry3D ring = new MeshGeometry3D();
            for (int i = 0; i <= bogenSegmente; i++)
            {
                double w = Math.PI / 180 * (startWinkel + bogenWinkel * i / bogenSegmente);
                Vector3D radial = new Vector3D(Math.Cos(w), Math.Sin(w), 0);
                Point3D mitte = new Point3D(radius * radial.X, radius * radial.Y, 0);
                for (int j = 0; j < rohrSegmente; j++)
                {
                    double v = 2 * Math.PI * j / rohrSegmente;
                    // The cross-section lies in the plane of the radial direction and Z, so the
                    // tube has radius 1.5 around the centre line.
                    ring.Positions.Add(mitte + radial * (rohrRadius * Math.Cos(v)) + new Vector3D(0, 0, rohrRadius * Math.Sin(v)));
                }
            }
            for (int i = 0; i < bogenSegmente; i++)
            {
                for (int j = 0; j < rohrSegmente; j++)
                {
                    int a = i * rohrSegmente + j;
                    // The modulo wraps the last segment of a ring back to its vertex 0, closing
                    // the tube around.
                    int b = i * rohrSegmente + (j + 1) % rohrSegmente;
                    int c = (i + 1) * rohrSegmente + (j + 1) % rohrSegmente;
                    int d = (i + 1) * rohrSegmente + j;
                    ring.TriangleIndices.Add(a);
                    ring.TriangleIndices.Add(d);
                    ring.TriangleIndices.Add(c);
                    ring.TriangleIndices.Add(a);
                    ring.TriangleIndices.Add(c);
                    ring.TriangleIndices.Add(b);
                }
            }
            DiffuseMaterial material = new DiffuseMaterial(new SolidColorBrush(color));
            GeometryModel3D model = new GeometryModel3D(ring, material);
            model.BackMaterial = material;
            Visual3DModel = model;
        }
    }
}
