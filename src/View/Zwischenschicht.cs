/*
 * Builds a 3D slab under the selected anchor plate in a WPF viewport. The constructor installs two
 * directional lights as the content, and each change of the NeuZeichnen dependency property
 * rebuilds the child geometry from the main view model unless drawing is paused. The plate's 2D
 * corner list is extruded along the Y axis from zero up to a height taken from the view model,
 * with 2D X mapping to 3D X and 2D Y to 3D Z. A plain outline becomes side quads plus top and
 * bottom polygons, while plate Id 60000 treats its corner list as two contours joined by four
 * rings.
 */
using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    public class Zwischenschicht : ModelVisual3D
    {
        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// Defaults to true. The callback fires only when the value actually changes, so toggling
        /// the property is what requests a redraw.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty = DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Zwischenschicht), new PropertyMetadata(true, new PropertyChangedCallback(OnNeuZeichnenChanged)));

        private static Random zufall = new Random();

        /// <summary>
        /// These fields are static, so each new instance replaces them with its own lights. Lights
        /// already added to an earlier instance's group stay in that group.
        /// </summary>
        static DirectionalLight myDirectionalLight;
        static DirectionalLight myDirectionalLightBack;

        public Zwischenschicht()
        {
            // In design mode the visual is left without lights or geometry.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            Content = setSzene();

        }

        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // While ZeichenPause is set, the change is dropped rather than queued. The geometry
            // stays as it was until a later change arrives outside the pause.
            if (!MainWindow.mainViewModel.ZeichenPause)
            {
                ((Zwischenschicht)d).zeichneBauteil();
            }
        }

        private Model3DGroup setSzene()
        {
            Model3DGroup myModel3DGroup = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            // The two light directions point roughly opposite each other, so faces turned away
            // from the first light still receive some light from the second.
            myDirectionalLight.Direction = new System.Windows.Media.Media3D.Vector3D(-300, -500, -300);
            myModel3DGroup.Children.Add(myDirectionalLight);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new System.Windows.Media.Media3D.Vector3D(1000, 2000, 1000);
            myModel3DGroup.Children.Add(myDirectionalLightBack);

            return myModel3DGroup;
        }

        private void zeichneBauteil()
        {
            // The bottom sits at y 0 and the top at the distance value. For example, an
            // AbstandEText of 15 gives a slab 15 units tall.
            double yu = 0;
            double yo = MainWindow.mainViewModel.InputViewModel.AbstandEText;
            string lmaterial = "Images/zwischenschicht.png";
            List<Point2D> unten = new List<Point2D>();

            // Children are cleared before the early returns, so any case that returns leaves the
            // slab removed rather than showing stale geometry.
            Children.Clear();

            if (!MainWindow.mainViewModel.AbstandETextEnabled)
                return;

            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 30000)
                return;

            if (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID < 1)
                return;

            // Any selection ID above 1 flattens the slab to 0.1 units and swaps in the shadow
            // texture. ID 1 keeps the full height and the layer texture.
            if (MainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID > 1)
            {
                yo = 0.1;
                lmaterial = "Images/schatten.png";
            }

            List<Point3D> punkte1 = new List<Point3D>();
            List<Point3D> punkte2 = new List<Point3D>();
            List<Point3D> punkte3 = new List<Point3D>();
            List<Point3D> punkte4 = new List<Point3D>();


            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 60000)
            {
                unten = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte;

                // Both cap lists start with the origin at their own height before the corners, so
                // each polygon receives this extra leading point.
                punkte1.Add(new Point3D(0, yo, 0));
                punkte2.Add(new Point3D(0, yu, 0));

                Polygon3D po;
                Polygon3D pu;

                for (int i = 0; i < unten.Count; i++)
                {
                    punkte1.Add(new Point3D(unten[i].X, yo, unten[i].Y));
                    punkte2.Add(new Point3D(unten[i].X, yu, unten[i].Y));

                    // The last edge wraps from the final corner back to corner 0, and the caps get
                    // corner 0 appended to close them. With four corners this yields four side
                    // quads.
                    if (i == unten.Count - 1)
                    {
                        punkte1.Add(new Point3D(unten[0].X, yo, unten[0].Y));
                        punkte2.Add(new Point3D(unten[0].X, yu, unten[0].Y));
                        Square3D s1 = new Square3D(new Point3D(unten[i].X, yu, unten[i].Y), new Point3D(unten[0].X, yu, unten[0].Y), new Point3D(unten[0].X, yo, unten[0].Y), new Point3D(unten[i].X, yo, unten[i].Y), lmaterial, "unbenannt");
                        this.Children.Add(s1);
                    }
                    else
                    {
                        Square3D s1 = new Square3D(new Point3D(unten[i].X, yu, unten[i].Y), new Point3D(unten[i + 1].X, yu, unten[i + 1].Y), new Point3D(unten[i + 1].X, yo, unten[i + 1].Y), new Point3D(unten[i].X, yo, unten[i].Y), lmaterial, "unbenannt");
                        this.Children.Add(s1);
                    }
                }

                po = new Polygon3D(ref punkte1, lmaterial, "unbenannt");
                this.Children.Add(po);

                pu = new Polygon3D(ref punkte2, lmaterial, "unbenannt");
                this.Children.Add(pu);
            }
            else
            {
                List<Point2D> oben = new List<Point2D>();

                // The corner list holds two contours back to back. With 8 points, indices 0–3 go
                // to unten and 4–7 go to oben; with an odd count, oben gets the extra point.
                for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte.Count / 2; i++)
                    unten.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte[i]);

                for (int i = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte.Count / 2; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte.Count; i++)
                    oben.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte[i]);

                for (int i = 0; i < unten.Count; i++)
                {
                    // On the last pass index 0 is used instead of the last index, so each of the
                    // four lists ends on its starting point.
                    if (i == unten.Count - 1)
                    {
                        punkte1.Add(new Point3D(unten[0].X, yo, unten[0].Y));
                        punkte2.Add(new Point3D(oben[0].X, yo, oben[0].Y));
                        punkte3.Add(new Point3D(unten[0].X, yu, unten[0].Y));
                        punkte4.Add(new Point3D(oben[0].X, yu, oben[0].Y));

                    }
                    else
                    {
                        punkte1.Add(new Point3D(unten[i].X, yo, unten[i].Y));
                        punkte2.Add(new Point3D(oben[i].X, yo, oben[i].Y));
                        punkte3.Add(new Point3D(unten[i].X, yu, unten[i].Y));
                        punkte4.Add(new Point3D(oben[i].X, yu, oben[i].Y));
                    }
                }

                // ra and ri join the two contours at top and bottom height, while ru and ro join
                // each contour's top to its bottom, giving two caps and two side walls.
                Ring3D ra = new Ring3D(ref punkte1, ref punkte2, lmaterial, "unbenannt");
                this.Children.Add(ra);

                Ring3D ri = new Ring3D(ref punkte3, ref punkte4, lmaterial, "unbenannt");
                this.Children.Add(ri);

                Ring3D ru = new Ring3D(ref punkte1, ref punkte3, lmaterial, "unbenannt");
                this.Children.Add(ru);

                Ring3D ro = new Ring3D(ref punkte2, ref punkte4, lmaterial, "unbenannt");
                this.Children.Add(ro);
            }
        }
    }
}
