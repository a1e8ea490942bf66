using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using AnchorDesign.Backend;

namespace AnchorDesign.View
{
    /// <summary>
    /// Maßlinie zwischen startpunkt und endpunkt, um abstand versetzt: richtung "x" (Maß entlang X,
    /// Versatz in Z), "z" (Maß entlang Z, Versatz in X) oder "yz" (Maß in der yz-Ebene, Versatz in Z).
    /// Gezeichnet werden die Hilfslinien von den Punkten zur Maßlinie, die Maßlinie und schräge
    /// Begrenzungsstriche an ihren Enden. Mittelpunkt ist die Mitte der Maßlinie (Platz für den Text).
    /// </summary>
    public class Masskette : ModelVisual3D
    {
        private static double linienDicke = 1;
        private static double ueberstand = 5;
        private static double strichLaenge = 5;
        private Point3D mittelpunkt;
        private string name;

        public Point3D Mittelpunkt
        {
            get { return mittelpunkt; }
        }

        public Masskette(Point3D startpunkt, Point3D endpunkt, Color color, string richtung, double abstand, string name)
        {
            this.name = name;
            string ebene = "xz";
            Vector3D versatz = new Vector3D(0, 0, abstand);
            if (richtung == "z")
            {
                versatz = new Vector3D(abstand, 0, 0);
            }
            else if (richtung == "yz")
            {
                ebene = "yz";
            }

            Point3D a = startpunkt + versatz;
            Point3D b = endpunkt + versatz;
            mittelpunkt = new Point3D((a.X + b.X) / 2, (a.Y + b.Y) / 2, (a.Z + b.Z) / 2);

            // Hilfslinien
            if (abstand != 0)
            {
                Vector3D ueber = versatz;
                ueber.Normalize();
                ueber *= ueberstand;
                List<Point3D> hilfslinieStart = new List<Point3D> { startpunkt, a + ueber };
                this.Children.Add(new Linie3D(ref hilfslinieStart, linienDicke, color, 0, null, ebene));
                List<Point3D> hilfslinieEnde = new List<Point3D> { endpunkt, b + ueber };
                this.Children.Add(new Linie3D(ref hilfslinieEnde, linienDicke, color, 0, null, ebene));
            }

            // Maßlinie
            List<Point3D> masslinie = new List<Point3D> { a, b };
            this.Children.Add(new Linie3D(ref masslinie, linienDicke, color, 0, null, ebene));

            // Begrenzungsstriche unter 45° zur Maßlinie
            Vector3D laengs = b - a;
            if (laengs.Length > 0)
            {
                laengs.Normalize();
                Vector3D normale = ebene == "yz" ? new Vector3D(1, 0, 0) : new Vector3D(0, 1, 0);
                Vector3D quer = Vector3D.CrossProduct(laengs, normale);
                Vector3D strich = laengs + quer;
                strich.Normalize();
                strich *= strichLaenge;
                List<Point3D> strichStart = new List<Point3D> { a - strich, a + strich };
                this.Children.Add(new Linie3D(ref strichStart, linienDicke, color, 0, null, ebene));
                List<Point3D> strichEnde = new List<Point3D> { b - strich, b + strich };
                this.Children.Add(new Linie3D(ref strichEnde, linienDicke, color, 0, null, ebene));
            }
        }
    }
}
