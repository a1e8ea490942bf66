using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// Ebene Fläche als Dreiecksfächer: der erste Punkt ist der Mittelpunkt, die weiteren Punkte
    /// bilden den (geschlossenen) Umriss. Beide Seiten der Fläche tragen das Material.
    /// </summary>
    public class Polygon3D : UIElement3D
    {
        private List<Point3D> punkte;
        private Material material;
        private string name;

        public Polygon3D(ref List<Point3D> punkte, Color color, string name)
        {
            this.punkte = punkte;
            this.material = new DiffuseMaterial(new SolidColorBrush(color));
            this.name = name;
            draw();
        }

        public Polygon3D(ref List<Point3D> punkte, string textureBild, string name = "unbenannt")
        {
            this.punkte = punkte;
            this.material = new DiffuseMaterial(texturPinsel(textureBild));
            this.name = name;
            draw();
        }

        /// <summary>
        /// Pinsel mit dem Texturbild aus den Ressourcen der Anwendung; fehlt das Bild (die Dateien
        /// unter Images/ liegen nicht im Repository), wird die Fläche einfarbig grau gezeichnet.
        /// </summary>
        internal static Brush texturPinsel(string textureBild)
        {
            try
            {
                return new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/" + textureBild)));
            }
            catch (System.IO.IOException)
            {
                return new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Setzt alle Punkte unterhalb der Betonoberfläche (Y kleiner 0) auf die neue Unterkante -neueHoehe.
        /// </summary>
        public void setYValuesBeton(double neueHoehe)
        {
            for (int i = 0; i < punkte.Count; i++)
            {
                if (punkte[i].Y < 0)
                {
                    punkte[i] = new Point3D(punkte[i].X, -neueHoehe, punkte[i].Z);
                }
            }
            draw();
        }

        public void draw()
        {
            MeshGeometry3D flaeche = new MeshGeometry3D();
            double minX = double.MaxValue, minY = double.MaxValue, minZ = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue, maxZ = double.MinValue;
            foreach (Point3D p in punkte)
            {
                minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
                minZ = Math.Min(minZ, p.Z); maxZ = Math.Max(maxZ, p.Z);
            }
            double dx = maxX - minX, dy = maxY - minY, dz = maxZ - minZ;
            foreach (Point3D p in punkte)
            {
                flaeche.Positions.Add(p);
                // Textur in der Ebene der beiden größten Ausdehnungen
                double u, v;
                if (dy <= dx && dy <= dz)
                {
                    u = dx > 0 ? (p.X - minX) / dx : 0;
                    v = dz > 0 ? (p.Z - minZ) / dz : 0;
                }
                else if (dx <= dz)
                {
                    u = dz > 0 ? (p.Z - minZ) / dz : 0;
                    v = dy > 0 ? (maxY - p.Y) / dy : 0;
                }
                else
                {
                    u = dx > 0 ? (p.X - minX) / dx : 0;
                    v = dy > 0 ? (maxY - p.Y) / dy : 0;
                }
                flaeche.TextureCoordinates.Add(new System.Windows.Point(u, v));
            }
            for (int i = 1; i < punkte.Count - 1; i++)
            {
                flaeche.TriangleIndices.Add(0);
                flaeche.TriangleIndices.Add(i);
                flaeche.TriangleIndices.Add(i + 1);
            }
            GeometryModel3D model = new GeometryModel3D(flaeche, material);
            model.BackMaterial = material;
            Visual3DModel = model;
        }
    }
}
