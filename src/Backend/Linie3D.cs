/*
 * Draws a polyline as a flat 3D band and lets the mouse highlight it. The constructor stores the
 * points, width, colour, line mode and plane, then calls draw, which rebuilds Visual3DModel from
 * two triangles per segment in the current zeichenFarbe. Mouse enter and leave set FeldMarkiert
 * only when markierbar is true. The property's change callback then switches zeichenFarbe between
 * red and the stored color and draws again.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.Backend
{
    /// <summary>
    /// Linienzug durch die Punkte als flaches Band der Breite dicke in der Ebene "xz" oder "yz".
    /// linienart 0 zeichnet durchgehend, 1 gestrichelt (nur jede zweite Strecke).
    /// Ist die Linie markierbar, setzt die Maus beim Überfahren FeldMarkiert; markiert wird rot gezeichnet.
    /// </summary>
    public class Linie3D : UIElement3D
    {
        /// <summary>
        /// The caller's list instance is kept, not a copy, so points the caller adds or moves show
        /// up at the next draw().
        /// </summary>
        private List<Point3D> punkte;
        private double dicke;
        private Color color;
        /// <summary>
        /// The colour draw() paints with. The field color keeps the unmarked colour to return to
        /// when the marking ends.
        /// </summary>
        private Color zeichenFarbe;
        private int linienart;
        private string ebene;
        private bool markierbar;

        private static void OnFeldMarkiertPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            bool alterBool = (bool)e.OldValue;
            bool neuerBool = (bool)e.NewValue;
            if (alterBool != neuerBool)
            {
                if (neuerBool == true)
                {
                    ((Linie3D)d).zeichenFarbe = System.Windows.Media.Colors.Red;
                }
                else
                {
                    ((Linie3D)d).zeichenFarbe = ((Linie3D)d).color;
                }
                ((Linie3D)d).draw();
            }
        }
        public bool FeldMarkiert
        {
            get { return (bool)GetValue(FeldMarkiertProperty); }
            set { SetValue(FeldMarkiertProperty, value); }
        }

        public Linie3D(ref List<Point3D> punkte, double dicke, Color color, int linienart, string name, string ebene, bool markierbar = false)
        {
            this.punkte = punkte;
            this.dicke = dicke;
            this.color = color;
            this.zeichenFarbe = color;
            this.linienart = linienart;
            this.ebene = ebene;
            this.markierbar = markierbar;
            draw();
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            if (markierbar)
            {
                FeldMarkiert = true;
                e.Handled = true;
            }
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            if (markierbar)
            {
                FeldMarkiert = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each call builds a new mesh and replaces the whole model, so repeated calls do not pile
        /// up geometry.
        /// </summary>
        public void draw()
        {
            Vector3D normale = new Vector3D(0, 1, 0);
            // Any ebene other than "yz" takes the y axis as normal, so the band lies in the xz
            // plane. "yz" takes the x axis instead.
            if (ebene == "yz")
            {
                normale = new Vector3D(1, 0, 0);
            }

            MeshGeometry3D band = new MeshGeometry3D();
            for (int i = 0; i < punkte.Count - 1; i++)
            {
                // Dashed mode skips the odd segments. With five points, segments 0 and 2 are drawn
                // and 1 and 3 are left out.
                if (linienart == 1 && i % 2 == 1)
                {
                    continue;
                }
                Vector3D richtung = punkte[i + 1] - punkte[i];
                Vector3D quer = Vector3D.CrossProduct(richtung, normale);
                // A segment of zero length, or one parallel to the normal, has no width direction
                // to normalise, so it is skipped.
                if (quer.Length == 0)
                {
                    continue;
                }
                quer.Normalize();
                // Offsets each side by half the width. For example, dicke 4 puts the two edges 2
                // either side of the centre line.
                quer *= dicke / 2;
                // The index of this segment's first corner, taken from the count so far because
                // skipped segments add no positions.
                int start = band.Positions.Count;
                band.Positions.Add(punkte[i] - quer);
                band.Positions.Add(punkte[i] + quer);
                band.Positions.Add(punkte[i + 1] + quer);
                band.Positions.Add(punkte[i + 1] - quer);
                band.TriangleIndices.Add(start);
                band.TriangleIndices.Add(start + 1);
                band.TriangleIndices.Add(start + 2);
                band.TriangleIndices.Add(start);
                band.TriangleIndices.Add(start + 2);
                band.TriangleIndices.Add(start + 3);
            }
            DiffuseMaterial material = new DiffuseMaterial(new SolidColorBrush(zeichenFarbe));
            GeometryModel3D model = new GeometryModel3D(band, material);
            // The same material on the back keeps the band visible from both sides of its plane.
            model.BackMaterial = material;
            Visual3DModel = model;
        }

        public static readonly DependencyProperty FeldMarkiertProperty =
            DependencyProperty.Register("FeldMarkiert", typeof(bool), typeof(Linie3D),
                new PropertyMetadata(false, OnFeldMarkiertPropertyChanged));
    }
}
