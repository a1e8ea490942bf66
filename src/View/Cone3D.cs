/*
 * Builds a WPF 3D cone element from a triangle mesh. The constructor stores radius, color and the
 * base flag, then calls draw once to build the model in local coordinates. Last, it sets a
 * transform that rotates about achse by winkel degrees and then moves the cone to position.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// Kegel (Pfeilspitze) mit dem Grundkreis radius um den Ursprung in der xz-Ebene und der Spitze
    /// bei Y = 3 * radius; um achse mit winkel (Grad) gedreht und an position verschoben.
    /// boden schließt den Grundkreis mit einer Fläche.
    /// </summary>
    public class Cone3D : UIElement3D
    {
        /// <summary>
        /// Shared by all instances; with 16 sectors each side triangle spans 22.5 degrees of the
        /// rim.
        /// </summary>
        private static int sektorAnzahl = 16;
        private int radius;
        private Color color;
        private bool boden;

        public Cone3D(int radius, Vector3D achse, Point3D position, Color color, int winkel, bool boden)
        {
            this.radius = radius;
            this.color = color;
            this.boden = boden;
            draw();

            Transform3DGroup tGroup = new Transform3DGroup();
            // Order matters: the group applies the rotation first, about the local origin at the
            // base center, and then the translation, so the cone turns in place before it moves.
            tGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(achse, winkel)));
            tGroup.Children.Add(new TranslateTransform3D(position.X, position.Y, position.Z));
            this.Transform = tGroup;
        }

        public void draw()
        {
            MeshGeometry3D kegel = new MeshGeometry3D();
            // Index 0 is the apex and index 1 the base center, and rim points start at index 2;
            // e.g. radius 4 puts the apex at Y = 12.
            kegel.Positions.Add(new Point3D(0, 3 * radius, 0));
            kegel.Positions.Add(new Point3D(0, 0, 0));
            // i runs to sektorAnzahl inclusive, so the last rim point repeats the first at 2π and
            // the triangle loop below closes the surface without wrapping indices.
            for (int i = 0; i <= sektorAnzahl; i++)
            {
                double w = 2 * Math.PI * i / sektorAnzahl;
                kegel.Positions.Add(new Point3D(radius * Math.Cos(w), 0, radius * Math.Sin(w)));
            }
            for (int i = 2; i < sektorAnzahl + 2; i++)
            {
                // The side triangle uses apex, next, current and the base triangle uses the
                // opposite order; BackMaterial colors both sides anyway.
                kegel.TriangleIndices.Add(0);
                kegel.TriangleIndices.Add(i + 1);
                kegel.TriangleIndices.Add(i);
                if (boden)
                {
                    kegel.TriangleIndices.Add(1);
                    kegel.TriangleIndices.Add(i);
                    kegel.TriangleIndices.Add(i + 1);
                }
            }
            DiffuseMaterial material = new DiffuseMaterial(new SolidColorBrush(color));
            GeometryModel3D model = new GeometryModel3D(kegel, material);
            model.BackMaterial = material;
            Visual3DModel = model;
        }
    }
}
