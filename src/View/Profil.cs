/*
 * Draws the cross-section of a profile as an extruded 3D solid in a WPF scene, reading the
 * selected profile series and its corner points from MainWindow.mainViewModel. The solid spans a
 * band 15 units thick along Y, starting at the sum of DimtText and AbstandEText, with the
 * profile's 2D X and Y mapped to the scene's X and Z. Series 18000 is drawn as a tube from two
 * contours joined by Ring3D parts; other series get a cap polygon top and bottom plus Square3D
 * side faces. Redrawing is driven by changes to the NeuZeichnen dependency property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Converters;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.Media3D.Converters;
using AnchorDesign.Backend;

namespace AnchorDesign.View
{
    public class Profil : ModelVisual3D
    {

        /// <summary>
        /// Static and replaced by each instance's setSzene, so these fields hold the lights of the
        /// last profile created.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;
        private static AmbientLight myAbientLight;
        private static Random zufall = new Random();

         /**
         * Signalisiert das Neuzeichnen der Objektes, sobald ein DependencyObject-
         * Objekt in der Szene hinzugefügt wird, muss diese Eigenschaft implementiert werden.
         */
        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// Defaults to true. WPF runs the callback only when the value actually changes, so a
        /// caller must change the value to trigger a redraw.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty =
        DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Profil), new PropertyMetadata(true, OnNeuZeichnenChanged));

        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // While the view model's ZeichenPause is set, changes are ignored and nothing is
            // drawn; another change is needed afterwards to draw.
            if (!MainWindow.mainViewModel.ZeichenPause)
            {
                ((Profil)d).zeichneBauteil();
            }
        }

        /**
         * Konstruktor für das XAML-Rendering
         */
        public Profil()
        {
            // In the designer no lights are added.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Lights go into Content while the geometry goes into Children, so zeichneBauteil can
            // clear the geometry without losing the lighting.
            this.Content = setSzene();
        }




        private Model3DGroup setSzene()
        {

            Model3DGroup mGroup = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);

            mGroup.Children.Add(myDirectionalLight);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            mGroup.Children.Add(myDirectionalLightBack);


            myAbientLight = new AmbientLight();
            myAbientLight.Color = Colors.DarkGray;

            mGroup.Children.Add(myAbientLight);

            return mGroup;
        }


        private void zeichneBauteil()
        {
            if (MainWindow.mainViewModel == null) return;

            // Zeichnet die Oberflächestreifen an der Innenseite und der Außenseite, wenn Rohr
            double ebeneUnten = MainWindow.mainViewModel.InputViewModel.DimtText + MainWindow.mainViewModel.InputViewModel.AbstandEText;
            // The top plane lies 15 units above the bottom one; for example, DimtText 20 and
            // AbstandEText 5 put the faces at Y 25 and Y 40.
            double ebeneOben = MainWindow.mainViewModel.InputViewModel.DimtText + MainWindow.mainViewModel.InputViewModel.AbstandEText + 15;
            string imageUrl = "Images/Profile/ProfilOberflaeche.png";
            List<Point2D> oberflächeEckpunkte = new List<Point2D>();
            List<List<Point2D>> punkte = new List<List<Point2D>>();
            // Clearing happens before the checks below, so a series with Id 1000 or a dimension
            // without corner points leaves the scene empty rather than keeping the previous
            // profile.
            this.Children.Clear();

            if (MainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.Id == 1000 ||MainWindow.mainViewModel.InputViewModel.SelectedProfildimension.ProfilEckpunkte is null) return;

            string imageUrl2 = "Images/Profile/ProfilOberflaeche2.png";
            double excentrX = MainWindow.mainViewModel.InputViewModel.ExzentricXText;
            double excentrZ = MainWindow.mainViewModel.InputViewModel.ExzentricYText;

            //Test welches Profil
            punkte = MainWindow.mainViewModel.InputViewModel.SelectedProfildimension.ProfilEckpunkte;
            // Each corner list is drawn as its own prism; the loop runs to Count - 1, so the last
            // list in punkte is not drawn here.
            if (MainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.Id != 18000)        //IPE etc.
            {
                for (int i = 0; i < punkte.Count - 1; i++)
                {
                    List<Point3D> oberflächeEbeneOben = new List<Point3D>();
                    List<Point3D> oberflächeEbeneUnten = new List<Point3D>();
                    List<Point3D> tmpListe2Oben = new List<Point3D>();
                    List<Point3D> tmpListe2Unten = new List<Point3D>();
                    oberflächeEckpunkte = punkte[i];

                    // Point 0 goes into the cap outlines only; the side faces below start at point
                    // 1.
                    oberflächeEbeneOben.Add(new Point3D(oberflächeEckpunkte[0].X, ebeneOben, oberflächeEckpunkte[0].Y));
                    oberflächeEbeneUnten.Add(new Point3D(oberflächeEckpunkte[0].X, ebeneUnten, oberflächeEckpunkte[0].Y));

                    for (int z = 1; z < oberflächeEckpunkte.Count; z++)
                    {
                        oberflächeEbeneOben.Add(new Point3D(oberflächeEckpunkte[z].X, ebeneOben, oberflächeEckpunkte[z].Y));
                        oberflächeEbeneUnten.Add(new Point3D(oberflächeEckpunkte[z].X, ebeneUnten, oberflächeEckpunkte[z].Y));

                        // At the last point the outline is closed by repeating point 1, and the
                        // side face wraps back to point 1. With points p0 to p3 the caps get p0,
                        // p1, p2, p3, p1 and the sides run p1-p2, p2-p3, p3-p1.
                        if (z == oberflächeEckpunkte.Count - 1)
                        {
                            oberflächeEbeneOben.Add(new Point3D(oberflächeEckpunkte[1].X, ebeneOben, oberflächeEckpunkte[1].Y));
                            oberflächeEbeneUnten.Add(new Point3D(oberflächeEckpunkte[1].X, ebeneUnten, oberflächeEckpunkte[1].Y));
                            // Corners go bottom at z, bottom at the next point, top at the next
                            // point, top at z, forming one quad textured with imageUrl2.
                            Square3D tmpSquare3d = new Square3D(new Point3D(oberflächeEckpunkte[z].X, ebeneUnten, oberflächeEckpunkte[z].Y), new Point3D(oberflächeEckpunkte[1].X, ebeneUnten, oberflächeEckpunkte[1].Y),
                                        new Point3D(oberflächeEckpunkte[1].X, ebeneOben, oberflächeEckpunkte[1].Y), new Point3D(oberflächeEckpunkte[z].X, ebeneOben, oberflächeEckpunkte[z].Y), imageUrl2);

                            this.Children.Add(tmpSquare3d);
                        }
                        else
                        {
                            Square3D tmpSquare3d = new Square3D(new Point3D(oberflächeEckpunkte[z].X, ebeneUnten, oberflächeEckpunkte[z].Y), new Point3D(oberflächeEckpunkte[z + 1].X, ebeneUnten, oberflächeEckpunkte[z + 1].Y),
                                                new Point3D(oberflächeEckpunkte[z + 1].X, ebeneOben, oberflächeEckpunkte[z + 1].Y), new Point3D(oberflächeEckpunkte[z].X, ebeneOben, oberflächeEckpunkte[z].Y), imageUrl2);

                            this.Children.Add(tmpSquare3d);
                        }
                    }

                    // Caps use the surface texture imageUrl, while the sides above use imageUrl2;
                    // the point lists are passed by ref.
                    Polygon3D oberflächenPolygonOben = new Polygon3D(ref oberflächeEbeneOben, imageUrl);
                    this.Children.Add(oberflächenPolygonOben);
                    Polygon3D oberflächenPolygonUnten = new Polygon3D(ref oberflächeEbeneUnten, imageUrl);
                    this.Children.Add(oberflächenPolygonUnten);
                }
            }
            else        //Wenn Rohr
            {
                for (int i = 0; i < punkte.Count - 1; i++)
                {
                    List<Point3D> oberflächeEbeneOben = new List<Point3D>();
                    List<Point3D> oberflächeEbeneUnten = new List<Point3D>();
                    List<Point3D> tmpListe2Oben = new List<Point3D>();
                    List<Point3D> tmpListe2Unten = new List<Point3D>();
                    List<Point2D> tmpList = new List<Point2D>();
                    // The tube reads contour lists 0 and 1 on every pass, independent of i, so
                    // punkte needs at least two lists.
                    oberflächeEckpunkte = punkte[0];
                    tmpList = punkte[1];

                    // Walks the first contour's indices and reads the same index from the second
                    // list, so the second list needs at least as many points as the first minus
                    // one. On the last index point 0 is used instead, which closes the ring: with
                    // five points the indices used are 0, 1, 2, 3, 0.
                    for (int y = 0; y < oberflächeEckpunkte.Count; y++)
                    {
                        if (y == oberflächeEckpunkte.Count - 1)
                        {
                            oberflächeEbeneOben.Add(new Point3D(oberflächeEckpunkte[0].X, ebeneOben, oberflächeEckpunkte[0].Y));
                            tmpListe2Oben.Add(new Point3D(tmpList[0].X, ebeneOben, tmpList[0].Y));
                            oberflächeEbeneUnten.Add(new Point3D(oberflächeEckpunkte[0].X, ebeneUnten, oberflächeEckpunkte[0].Y));
                            tmpListe2Unten.Add(new Point3D(tmpList[0].X, ebeneUnten, tmpList[0].Y));
                        }
                        else
                        {
                            oberflächeEbeneOben.Add(new Point3D(oberflächeEckpunkte[y].X, ebeneOben, oberflächeEckpunkte[y].Y));
                            tmpListe2Oben.Add(new Point3D(tmpList[y].X, ebeneOben, tmpList[y].Y));
                            oberflächeEbeneUnten.Add(new Point3D(oberflächeEckpunkte[y].X, ebeneUnten, oberflächeEckpunkte[y].Y));
                            tmpListe2Unten.Add(new Point3D(tmpList[y].X, ebeneUnten, tmpList[y].Y));
                        }

                    }

                    // The two top outlines form the upper annular face and the two bottom outlines
                    // the lower one; the last two rings join each contour's top to its bottom as a
                    // side wall with imageUrl2.
                    Ring3D ring3DOben = new Ring3D(ref oberflächeEbeneOben, ref tmpListe2Oben, imageUrl);
                    this.Children.Add(ring3DOben);
                    Ring3D ring3DUnten = new Ring3D(ref oberflächeEbeneUnten, ref tmpListe2Unten, imageUrl);
                    this.Children.Add(ring3DUnten);
                    Ring3D ring3D = new Ring3D(ref oberflächeEbeneOben, ref oberflächeEbeneUnten, imageUrl2);
                    this.Children.Add(ring3D);
                    Ring3D ring3D2 = new Ring3D(ref tmpListe2Oben, ref tmpListe2Unten, imageUrl2);
                    this.Children.Add(ring3D2);
                }
            }
        }

        /// <summary>
        /// Two doubles within 1e-36 of each other, or two equal bools, count as equal; any other
        /// pair of types gives false.
        /// </summary>
        private static Boolean dEquals(Object d1, Object d2)
        {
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
