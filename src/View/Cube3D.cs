/*
 * Builds a WPF 3D box element from a triangle mesh. The constructor copies the center and the
 * three edge lengths, then calls draw once. draw computes the eight corners as the center plus or
 * minus half of each length and joins them into twelve triangles.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// Quader um den Mittelpunkt mit den Kantenlängen breite (X), hoehe (Y) und tiefe (Z).
    /// </summary>
    public class Cube3D : UIElement3D
    {
        private Point3D mittelpunkt;
        private double breite;
        private double hoehe;
        private double tiefe;
        private Color color;
        private string name;

        /// <summary>
        /// Point3D is a struct, so the field holds a copy of the ref argument; later changes to the
        /// caller's point do not move the box.
        /// </summary>
        public Cube3D(ref Point3D mittelpunkt, double breite, double hoehe, double tiefe, Color color, string name)
        {
            this.mittelpunkt = mittelpunkt;
            this.breite = breite;
            this.hoehe = hoehe;
            this.tiefe = tiefe;
            this.color = color;
            this.name = name;
            draw();
        }

        public void draw()
        {
            // Example: center X = 5 and breite = 10 give x0 = 0 and x1 = 10; the same halving
            // applies to Y with hoehe and to Z with tiefe.
            double x0 = mittelpunkt.X - breite / 2, x1 = mittelpunkt.X + breite / 2;
            double y0 = mittelpunkt.Y - hoehe / 2, y1 = mittelpunkt.Y + hoehe / 2;
            double z0 = mittelpunkt.Z - tiefe / 2, z1 = mittelpunkt.Z + tiefe / 2;

            MeshGeometry3D quader = new MeshGeometry3D();
            // Corners 0 to 3 lie on the z0 face and corners 4 to 7 on the z1 face in the same
            // order, so corner k + 4 sits straight behind corner k. The index table below relies
            // on this numbering.
            quader.Positions.Add(new Point3D(x0, y0, z0));
            quader.Positions.Add(new Point3D(x1, y0, z0));
            quader.Positions.Add(new Point3D(x1, y1, z0));
            quader.Positions.Add(new Point3D(x0, y1, z0));
            quader.Positions.Add(new Point3D(x0, y0, z1));
            quader.Positions.Add(new Point3D(x1, y0, z1));
            quader.Positions.Add(new Point3D(x1, y1, z1));
            quader.Positions.Add(new Point3D(x0, y1, z1));

            // sechs Seiten, je zwei Dreiecke, nach außen gerichtet
            int[] seiten = {
                0, 3, 2, 0, 2, 1,   // hinten (z0)
                4, 5, 6, 4, 6, 7,   // vorne (z1)
                0, 4, 7, 0, 7, 3,   // links (x0)
                1, 2, 6, 1, 6, 5,   // rechts (x1)
                0, 1, 5, 0, 5, 4,   // unten (y0)
                3, 7, 6, 3, 6, 2    // oben (y1)
            };
            foreach (int index in seiten)
            {
                quader.TriangleIndices.Add(index);
            }
            DiffuseMaterial material = new DiffuseMaterial(new SolidColorBrush(color));
            GeometryModel3D model = new GeometryModel3D(quader, material);
            // Back faces get the same material, so a face stays colored even when it is seen from
            // inside.
            model.BackMaterial = material;
            Visual3DModel = model;
        }
    }
}
