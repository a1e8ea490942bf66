/*
 * Builds a 3D force arrow as one WPF visual. zeichneBauteil makes a shaft mesh along +Y as the
 * visual's own content and adds cone children for the tip and, when dyna is set, for a second tip
 * at the foot. positioniereBauteil then turns the whole arrow about the origin and moves it into
 * place.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// Kraftpfeil: Schaft vom Ursprung entlang +Y, Spitze am Ende bei Y = pfeilLaenge; bei dyna
    /// (wechselnde Last) eine zweite Spitze am Ursprung nach -Y. Um achse mit winkel (Grad) gedreht
    /// und an position verschoben (wie Momentenpfeil).
    /// </summary>
    public class Kraftpfeil : ModelVisual3D
    {
        /// <summary>
        /// Shared by all instances: each constructed arrow takes the current value as serialID and
        /// then advances it, so ids start at 1 and rise by one.
        /// </summary>
        private static int classSerial = 1;
        private static double pfeilLaenge = 100;
        private static double schaftRadius = 1.5;
        private static int spitzenRadius = 4;
        private static int sektorAnzahl = 16;
        private String name;
        private Color color;
        public int serialID;

        public Kraftpfeil(Vector3D achse, double winkel, Point3D position, Color color, bool dyna, String name)
        {
            // In the designer the constructor stops here, so that instance has no geometry, keeps
            // serialID 0 and does not advance the counter.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.serialID = classSerial;
            classSerial++;

            this.name = name;
            this.color = color;

            zeichneBauteil(dyna);
            positioniereBauteil(achse, winkel, position);
        }

        private void positioniereBauteil(Vector3D achse, double winkel, Point3D position)
        {
            // Rotation comes first so the arrow turns about its own origin; the translation then
            // moves the turned arrow, so position itself is not rotated.
            Transform3DGroup tGroup = new Transform3DGroup();
            tGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(achse, winkel)));
            tGroup.Children.Add(new TranslateTransform3D(position.X, position.Y, position.Z));
            this.Transform = tGroup;
        }

        private void zeichneBauteil(bool dyna)
        {
            // With spitzenRadius 4 the tip is 12 long, so the shaft runs from Y 0 (or 12 with
            // dyna) to 100 - 12 = 88.
            double spitzenLaenge = 3 * spitzenRadius;
            double schaftAnfang = dyna ? spitzenLaenge : 0;
            double schaftEnde = pfeilLaenge - spitzenLaenge;

            MeshGeometry3D schaft = new MeshGeometry3D();
            // Uses sektorAnzahl + 1 = 17 steps because the last repeats angle 2π to close the
            // seam; step i adds a foot vertex at index 2i and a head vertex at 2i+1.
            for (int i = 0; i <= sektorAnzahl; i++)
            {
                double w = 2 * Math.PI * i / sektorAnzahl;
                double x = schaftRadius * Math.Cos(w);
                double z = schaftRadius * Math.Sin(w);
                schaft.Positions.Add(new Point3D(x, schaftAnfang, z));
                schaft.Positions.Add(new Point3D(x, schaftEnde, z));
            }
            for (int i = 0; i < sektorAnzahl; i++)
            {
                // Each sector joins 2i and 2i+1 with 2i+2 and 2i+3 of the next step as two
                // triangles.
                schaft.TriangleIndices.Add(2 * i);
                schaft.TriangleIndices.Add(2 * i + 1);
                schaft.TriangleIndices.Add(2 * i + 3);
                schaft.TriangleIndices.Add(2 * i);
                schaft.TriangleIndices.Add(2 * i + 3);
                schaft.TriangleIndices.Add(2 * i + 2);
            }
            DiffuseMaterial material = new DiffuseMaterial(new SolidColorBrush(color));
            GeometryModel3D schaftModel = new GeometryModel3D(schaft, material);
            // The back faces carry the same material, so the shaft shows whatever the triangle
            // winding.
            schaftModel.BackMaterial = material;
            this.Content = schaftModel;

            Cone3D spitze = new Cone3D(spitzenRadius, new Vector3D(0, 0, 1), new Point3D(0, schaftEnde, 0), color, 0, true);
            this.Children.Add(spitze);
            if (dyna == true)
            {
                Cone3D spitzeAnfang = new Cone3D(spitzenRadius, new Vector3D(0, 0, 1), new Point3D(0, spitzenLaenge, 0), color, 180, true);
                this.Children.Add(spitzeAnfang);
            }
        }
    }
}
