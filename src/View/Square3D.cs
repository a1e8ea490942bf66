/*
 * Draws a flat four-cornered face from corner points as two triangles, coloured or textured on
 * both sides; setYValuesBeton moves corners and rebuilds the face through draw.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// Viereck aus den Eckpunkten p0..p3 (umlaufend), als zwei Dreiecke; beide Seiten tragen das Material.
    /// </summary>
    public class Square3D : UIElement3D
    {
        /// <summary>
        /// Kept so setYValuesBeton can change corners and draw can rebuild from them; draw reads
        /// exactly four entries.
        /// </summary>
        private Point3D[] p;
        private Material material;
        private string name;

        public Square3D(Point3D p0, Point3D p1, Point3D p2, Point3D p3, Color color, string name)
        {
            this.p = new Point3D[] { p0, p1, p2, p3 };
            this.material = new DiffuseMaterial(new SolidColorBrush(color));
            this.name = name;
            draw();
        }

        public Square3D(Point3D p0, Point3D p1, Point3D p2, Point3D p3, string textureBild, string name = "unbenannt")
        {
            this.p = new Point3D[] { p0, p1, p2, p3 };
            this.material = new DiffuseMaterial(Polygon3D.texturPinsel(textureBild));
            this.name = name;
            draw();
        }

        /// <summary>
        /// Setzt alle Eckpunkte unterhalb der Betonoberfläche (Y kleiner 0) auf die neue Unterkante -neueHoehe.
        /// </summary>
        public void setYValuesBeton(double neueHoehe)
        {
            for (int i = 0; i < p.Length; i++)
            {
                // Only corners strictly below 0 move: with neueHoehe 300 a corner at Y -200 goes
                // to -300, while one at Y 0 stays.
                if (p[i].Y < 0)
                {
                    p[i] = new Point3D(p[i].X, -neueHoehe, p[i].Z);
                }
            }
            draw();
        }

        public void draw()
        {
            MeshGeometry3D viereck = new MeshGeometry3D();
            viereck.Positions.Add(p[0]);
            viereck.Positions.Add(p[1]);
            viereck.Positions.Add(p[2]);
            viereck.Positions.Add(p[3]);
            // Splits along diagonal p0–p2; this covers the face when the corners run round a
            // convex outline in order.
            viereck.TriangleIndices.Add(0);
            viereck.TriangleIndices.Add(1);
            viereck.TriangleIndices.Add(2);
            viereck.TriangleIndices.Add(0);
            viereck.TriangleIndices.Add(2);
            viereck.TriangleIndices.Add(3);
            // Texture v 0 is the image's top row, so p0 and p1 take the image's bottom edge and p2
            // and p3 its top.
            viereck.TextureCoordinates.Add(new System.Windows.Point(0, 1));
            viereck.TextureCoordinates.Add(new System.Windows.Point(1, 1));
            viereck.TextureCoordinates.Add(new System.Windows.Point(1, 0));
            viereck.TextureCoordinates.Add(new System.Windows.Point(0, 0));
            GeometryModel3D model = new GeometryModel3D(viereck, material);
            model.BackMaterial = material;
            Visual3DModel = model;
        }
    }
}
