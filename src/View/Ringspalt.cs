/*
 * Builds an extruded hole outline for one hole of the selected anchor group, reading everything
 * from the static MainWindow.mainViewModel. ringspaltSichtbar stores a plan position, and
 * bestimmeNeuZeichnen decides from the selected anchor plate whether that position is on the
 * plate. zeichneRingspalt then runs only when that visibility flips, while changing NeuZeichnen
 * forces a rebuild. The rebuild picks a colour, takes hole id's outline (or a default slot when
 * the list is empty), and extrudes it between heights derived from SelectedHef, AbstandEText and
 * DimtText.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using AnchorDesign.Backend;

namespace AnchorDesign.View
{
    public class Ringspalt : ModelVisual3D
    {
        private static Random zufall = new Random();
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;


        // Objektdefinitionen
        //  Erkennung von Eigenschaftsaenderung                         
        public static readonly DependencyProperty NeuZeichnenProperty =
        DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Ringspalt),
          new PropertyMetadata(true, OnNeuZeichnenChanged));




        private int id;
        /// <summary>
        /// Plan coordinates of the hole; in this class they feed only the plate test, and the drawn
        /// geometry is built around the origin.
        /// </summary>
        private double myPositionX;
        private double myPositionZ;
        private bool zeichnen = true;

        /// <summary>
        /// Recomputes zeichnen from the selected plate and returns true only when it changed, so
        /// callers redraw on a flip rather than on every move.
        /// </summary>
        private bool bestimmeNeuZeichnen()
        {
            bool vorher = zeichnen;
            AnkerPlatte wAnkerPlatte = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte;

            // Plattenkoordinaten auswerten
            if (wAnkerPlatte.Id == 20000)
            {
                if (Math.Sqrt(Math.Abs(myPositionX * myPositionX) + Math.Abs(myPositionZ * myPositionZ)) < wAnkerPlatte.PlattenRadius)
                {
                    zeichnen = true;
                }
                else
                {
                    zeichnen = false;
                }
            }
            else
            if (wAnkerPlatte.Id == 60000)
            {
                double testRadius;
                testRadius = Math.Sqrt(Math.Abs(myPositionX * myPositionX) + Math.Abs(myPositionZ * myPositionZ));
                if ((MainWindow.mainViewModel.InputViewModel.DimyText / 2 < testRadius) && (testRadius < wAnkerPlatte.PlattenRadius))
                {
                    zeichnen = true;
                }
                else
                {
                    zeichnen = false;
                }

            }
            else    // Rundstahl in Gruppe
            if (wAnkerPlatte.Id == 30000)
            {
                zeichnen = false;
            }
            else
            {
                // Any other plate uses its corner polygon; if PlattenEckpunkte is null, zeichnen
                // keeps its previous value and the method reports no change.
                if (wAnkerPlatte.PlattenEckpunkte != null)
                {
                    if (ContainsPoint2D(new Point2D(myPositionX, myPositionZ), wAnkerPlatte.PlattenEckpunkte))
                    {
                        zeichnen = true;
                    }
                    else
                    {
                        zeichnen = false;
                    }
                }
            }


            if (vorher != zeichnen) return true;
            else
                return false;
        }

        public void ringspaltSichtbar(double posX, double posZ)
        {
            myPositionX = posX;
            myPositionZ = posZ;
            // Only a visibility flip redraws; a move that keeps the hole on, or off, the plate
            // leaves the old geometry in place.
            if (bestimmeNeuZeichnen() == true)
            {
                zeichneRingspalt();
            }
        }

        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (MainWindow.mainViewModel == null) return;
            if (MainWindow.mainViewModel.ZeichenPause == false)
            {
                ((Ringspalt)(object)d).zeichneRingspalt();
            }
        }


        /// <summary>
        /// Without a main view model the instance keeps id 0 and position (0, 0); no geometry is
        /// built here in either case.
        /// </summary>
        public Ringspalt(int Id = 0, double myX = 0, double myZ = 0)
        {
            if (MainWindow.mainViewModel == null) return;

            myPositionX = myX;
            myPositionZ = myZ;

            id = Id;


        }
        /// <summary>
        /// Copies only the index, flag and position; the children are not copied, so the copy stays
        /// empty until it is drawn.
        /// </summary>
        public Ringspalt(Ringspalt copy)
        {
            id = copy.id;
            zeichnen = copy.zeichnen;
            myPositionX = copy.myPositionX;
            myPositionZ = copy.myPositionZ;
        }

        private Model3DGroup setSzene()
        {
            Model3DGroup group1 = new Model3DGroup();

            // Create a directional light		
            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color =
              (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);


            // Create a second directional light		
            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color =
              (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            return group1;
        }

        public void zeichneRingspalt()
        {
            // Colour choice: black by default and beige when GapFilled. For a hole whose LangLoch
            // is not round, with GapFilledChecked set, GapLLfilled alone decides between beige and
            // black.
            System.Windows.Media.Color color = System.Windows.Media.Colors.Black;
            if (MainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                color = System.Windows.Media.Colors.Beige;
            }

            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher != null
                && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count > id
                && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[id].LangLoch.Rund == false)
            {
                if (MainWindow.mainViewModel.InputViewModel.GapFilledChecked == true)
                {
                    if (MainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        color = System.Windows.Media.Colors.Beige;
                    }
                    else
                    {
                        color = System.Windows.Media.Colors.Black;
                    }
                }
            }


            double ringspaltYhoeheStart = 0;
            double ringspaltYhoeheEnd = 0;
            List<Point> myPoints = new List<Point>();

            // Children are cleared before the early returns, so a hidden hole, a negative group ID
            // or an anchor without Av_Nummer leaves nothing drawn.
            this.Children.Clear();
            if (zeichnen == false)
            {
                return;
            }

            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 0)
            {
                return;
            }
            if (MainWindow.mainViewModel.SelectedAnchor.Av_Nummer == null)
            {
                return;
            }

            // Worked: SelectedHef 100, AbstandEText 0 and DimtText 10 give a start of 100.2 and an
            // end of 110.7.
            ringspaltYhoeheStart = MainWindow.mainViewModel.SelectedAnchor.SelectedHef + MainWindow.mainViewModel.InputViewModel.AbstandEText +0.2;
            ringspaltYhoeheEnd = ringspaltYhoeheStart + MainWindow.mainViewModel.InputViewModel.DimtText + 0.5;

            myPoints = new List<Point>();
            // A null list or an id past its end leaves myPoints empty, and the Count check below
            // then draws nothing.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher != null)
            {
                // An empty hole list falls back to a slot 2.5 × Av_df long in X and Av_df wide,
                // e.g. 30 by 12 for Av_df 12.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count ==0)
                {
                    myPoints = createHole(
                            MainWindow.mainViewModel.SelectedAnchor.Av_df * 2.5,
                            MainWindow.mainViewModel.SelectedAnchor.Av_df, 36);
                }
                else
                {
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count > 0)
                    {
                        if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count > id)
                        {
                            myPoints = createHole(
                            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[id].ApLoch.Breite,
                            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[id].ApLoch.Hoehe, 36);

                        }
                    }
                }
            }

            if (myPoints.Count > 0)
            {
                myPoints.Add(myPoints[0]);
                zeichneBauteil(ref myPoints, ringspaltYhoeheStart, ringspaltYhoeheEnd, color);
            }
        }

        /// <summary>
        /// Extrudes the closed outline into one quad per edge plus top and bottom polygons that
        /// start at the axis point (0, y, 0); outline X maps to world X and outline Y to world Z.
        /// </summary>
        private void zeichneBauteil(ref List<Point> eckPoints, double yhoeheStart, double yhoeheEnd, Color color)
        {
            if (color == System.Windows.Media.Colors.Red) return;

            List<Point3D> p3D = new List<Point3D>();
            List<Point3D> pLower3D = new List<Point3D>();
            Polygon3D yDeckel3D;
            Polygon3D pLower;
            p3D.Add(new Point3D(0, yhoeheEnd, 0));
            pLower3D.Add(new Point3D(0, yhoeheStart, 0));
            for (int count = 0; count < eckPoints.Count; count++)
            {
                p3D.Add(new Point3D(eckPoints[count].X, yhoeheEnd, eckPoints[count].Y));
                pLower3D.Add(new Point3D(eckPoints[count].X, yhoeheStart, eckPoints[count].Y));
                if (count == (eckPoints.Count - 1))
                {
                    p3D.Add(new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y));
                    pLower3D.Add(new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y));
                    Square3D p3DI = new Square3D(
                        new Point3D(eckPoints[count].X, yhoeheStart, eckPoints[count].Y)
                        , new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y)
                        , new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y)
                        , new Point3D(eckPoints[count].X, yhoeheEnd, eckPoints[count].Y), color, "ringspalt");
                    this.Children.Add(p3DI);
                }
                else
                {
                    Square3D p3DI = new Square3D(
                        new Point3D(eckPoints[count].X, yhoeheStart, eckPoints[count].Y)
                        , new Point3D(eckPoints[count + 1].X, yhoeheStart, eckPoints[count + 1].Y)
                        , new Point3D(eckPoints[count + 1].X, yhoeheEnd, eckPoints[count + 1].Y)
                        , new Point3D(eckPoints[count].X, yhoeheEnd, eckPoints[count].Y), color, "ringspalt");
                    this.Children.Add(p3DI);
                }
            }
            yDeckel3D = new Polygon3D(ref p3D, color, "ringspalt");
            this.Children.Add(yDeckel3D);
            pLower = new Polygon3D(ref pLower3D, color, "ringspalt");
            this.Children.Add(pLower);
        }

        /// <summary>
        /// Doubles within 1E-36 or equal bools return true, and every other pairing returns false;
        /// createHole uses it to detect a round hole.
        /// </summary>
        private static bool dEquals(object d1, object d2)
        {
            if (d1 is double && d2 is double)
            {
                double x = (double)d1;
                double y = (double)d2;
                if ((x <= y + 1E-36) && (x >= y - 1E-36))
                    return true;
            }
            if (d1 is bool && d2 is bool)
            {
                if (((bool)d1) == ((bool)d2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns sectorAnzahl points from (0, r), stepping by -360 / sectorAnzahl degrees with x
        /// = r·sin and y = r·cos. Equal sizes give a circle of diameter holeX. Otherwise it gives a
        /// slot: two half-circles of the smaller size pushed apart along the longer axis.
        /// </summary>
        private static List<Point> createHole(double holeX, double holeY, double sectorAnzahl)
        {
            List<Point> pcoord = new List<Point>();
            double wx, wy;
            double wSector = -360 / sectorAnzahl;
            // Quarter, half and three-quarter indices of the loop; with 36 sectors they are 9, 18
            // and 27, where the angle reaches -90°, -180° and -270°.
            int iSectorSegRight = (int)Math.Round(sectorAnzahl / 4);
            int iSectorSegMiddle = (int)Math.Round(sectorAnzahl / 2);
            int iSectorSegLeft = (int)Math.Round(sectorAnzahl / 4 * 3);
            double wRadius,wMittelSeg;


            if (dEquals(holeX, holeY))
            {
                wRadius = holeX / 2;
                for (int count = 0; count < sectorAnzahl; count++)
                {
                    wy = wRadius * Math.Cos(((Math.PI / 180) * wSector) * count);
                    wx = wRadius * Math.Sin(((Math.PI / 180) * wSector) * count);
                    pcoord.Add(new Point(wx, wy));
                }
            }
            else
            {
                // Slot along X. Worked: 30 by 12 gives r = 6 and a shift of 9; counts 0 to 17 lie
                // at x ≤ 0 and move left to reach -15, and the rest move right to reach +15.
                if (holeX > holeY)
                {
                    wRadius = holeY / 2;
                    wMittelSeg = (holeX-holeY);

                    for (int count = 0; count < iSectorSegMiddle; count++)
                    {
                        wy = wRadius * Math.Cos(((Math.PI / 180) * wSector) * count);
                        wx = wRadius * Math.Sin(((Math.PI / 180) * wSector) * count) - wMittelSeg/2 ;
                        pcoord.Add(new Point(wx, wy));
                    }
                    for (int count = iSectorSegMiddle; count < sectorAnzahl; count++)
                    {
                        wy = wRadius * Math.Cos(((Math.PI / 180) * wSector) * count);
                        wx = wRadius * Math.Sin(((Math.PI / 180) * wSector) * count) + wMittelSeg / 2;
                        pcoord.Add(new Point(wx, wy));
                    }

                }
                else
                {
                    // Slot along Y: points with y ≥ 0 (counts below the quarter index and from the
                    // three-quarter index on) move up by half the difference, and those between
                    // move down, so 12 by 30 spans y from -15 to +15.
                    wRadius = holeX / 2;
                    wMittelSeg = holeY - holeX;
                    for (int count = 0; count < iSectorSegRight; count++)
                    {
                        wy = wRadius * Math.Cos(((Math.PI / 180) * wSector) * count)+ wMittelSeg / 2 ;
                        wx = wRadius * Math.Sin(((Math.PI / 180) * wSector) * count);
                        pcoord.Add(new Point(wx, wy));
                    }
                    for (int count = iSectorSegRight; count < iSectorSegLeft; count++)
                    {
                        wy = wRadius * Math.Cos(((Math.PI / 180) * wSector) * count) - wMittelSeg / 2;
                        wx = wRadius * Math.Sin(((Math.PI / 180) * wSector) * count);
                        pcoord.Add(new Point(wx, wy));
                    }
                    for (int count = iSectorSegLeft; count < sectorAnzahl; count++)
                    {
                        wy = wRadius * Math.Cos(((Math.PI / 180) * wSector) * count) + wMittelSeg / 2;
                        wx = wRadius * Math.Sin(((Math.PI / 180) * wSector) * count);
                        pcoord.Add(new Point(wx, wy));
                    }
                }
            }
            return pcoord;

        }

        /// <summary>
        /// Crossing test: the sign starts at -1. Each edge multiplies it by -1 when a horizontal
        /// ray from the point toward +X crosses it, by 1 when it does not, and by 0 when the point
        /// lies on it. An odd crossing count or a point on an edge gives a result ≥ 0, which means
        /// inside.
        /// </summary>
        public bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
        {
            double windungszahl = -1;
            List<Point2D> p = new List<Point2D>();
            // Only pairs p[i], p[i+1] are tested, so the closing edge counts only if the list ends
            // with its first point.
            p.AddRange(points);
            // alle Strecken im Polygon...

            for (int i = 0; i < p.Count - 1; i++)
            {
                // Worked: square (0,0),(4,0),(4,4),(0,4),(0,0) with point (2,2), where only the
                // right edge returns -1, giving 1 and inside; point (6,2) crosses nothing, stays
                // -1 and is outside.
                windungszahl *= ContainsPoint2DInternal(Point2D, p[i], p[i + 1]);  // alle Strecken prufen
            }

            return (windungszahl >= 0);

        }
        private int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C)
        {
            // Horizontal edge at A's height: returns 0 if A lies between its ends, else 1, because
            // a ray running along the edge is not counted as a crossing.
            if (dEquals(A.Y, B.Y) && dEquals(A.Y, C.Y))
            {
                if ((B.X <= A.X && A.X <= C.X) || C.X <= A.X && A.X <= B.X)
                {
                    return 0; //  Punkt liegt auf der Strecke
                }
                else
                {
                    return 1; // maus liegt irgendwo auf x-achse
                }

            }
            if (B.Y > C.Y)
            {
                Point2D hew = B;
                B = C;
                C = hew;
            }

            if (dEquals(A.Y, B.Y) && dEquals(A.X, B.X))
            {
                return 0;
            }
            else
            if (A.Y <= B.Y || A.Y > C.Y)
            {// bei fehlender Schnittfrage
                return 1;
            }
            // winkel ermitteln
            double mycResult = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);

            if (mycResult > 0) return -1;
            if (mycResult < 0) return 1;

            return 0; // auf strecke gefunden
        }




    }
}
