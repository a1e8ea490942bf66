/*
 * Builds a lit 3D scene and redraws in it a solid body for the anchor plate selected in the input
 * view model. The constructor puts two directional lights and one ambient light into Content.
 * Changing NeuZeichnen calls zeichneBauteil unless the main view model's ZeichenPause is set.
 * zeichneBauteil clears Children, reads the plate's 2D corner points (X to X, Y to Z) and extrudes
 * them between heights z1 and z0, also taken from the input view model. Plates with Id 60000 are
 * drawn as a ring from two corner halves; all other Ids except 30000 are drawn as one closed
 * prism. Two short blue lines then cross at height z0.
 */
using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    public class Anbauteil : ModelVisual3D
    {
        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }
        /// <summary>
        /// WPF calls this only when the value really changes, so a caller must assign the opposite
        /// bool to force a redraw. While ZeichenPause is true the change is ignored and the old
        /// geometry stays until the next change.
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (MainWindow.mainViewModel.ZeichenPause == false)
            {
                ((Anbauteil)d).zeichneBauteil();
            }
        }

        private static System.Random zufall = new System.Random();

        /// <summary>
        /// Compares two boxed values: two doubles within 1e-36 of each other, or two equal bools,
        /// give true. Any other pairing gives false, even mixed numeric types: dEquals(1, 1.0) is
        /// false because the boxed int is not a double.
        /// </summary>
        private static bool dEquals(object d1, object d2)
        {
            if (d1 is double && d2 is double)
            {
                double d1a = (double)d1;
                double d2a = (double)d2;
                double eps = 1e-36;
                if (d1a <= d2a + eps && d1a >= d2a - eps)
                {
                    return true;
                }
            }
            if (d1 is bool && d2 is bool)
            {
                if ((bool)d1 == (bool)d2) return true;
            }
            return false;
        }
        /// <summary>
        /// Default true, so the first assignment of true does not trigger a redraw; only a switch
        /// to false does.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty =
            DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Anbauteil),
                new PropertyMetadata(true, OnNeuZeichnenChanged));

        /// <summary>
        /// These static fields are shared by all instances. Each constructor run replaces them, so
        /// they always point at the lights of the most recently built instance.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;
        private static AmbientLight myAbientLight;


        public Anbauteil()
        {
            // In the designer no lights are created and Content stays empty.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            Content = setSzene();
        }
        /// <summary>
        /// Returns a new group holding two opposed directional lights and a dark-grey ambient
        /// light. It also stores the three lights in the static fields.
        /// </summary>
        private Model3DGroup setSzene()
        {
            Model3DGroup modelGroup = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);
            modelGroup.Children.Add(myDirectionalLight);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);
            modelGroup.Children.Add(myDirectionalLightBack);

            myAbientLight = new AmbientLight();
            myAbientLight.Color = System.Windows.Media.Colors.DarkGray;
            modelGroup.Children.Add(myAbientLight);


            return modelGroup;
        }
        /// <summary>
        /// Children are cleared before the plate checks, so an early return leaves only the lights
        /// from Content. Only Square3D, Polygon3D, Ring3D and Linie3D children are added here.
        /// </summary>
        private void zeichneBauteil()
        {
            if (MainWindow.mainViewModel == null)
            {
                return;
            }
            double d0 = 0;

            // Heights run upward from 0: z1 is the gap and z0 adds the thickness. With
            // AbstandEText 10 and DimtText 15, z1 = 10 and z0 = 25.
            double z1 = d0 + MainWindow.mainViewModel.InputViewModel.AbstandEText;
            double z0 = z1 + MainWindow.mainViewModel.InputViewModel.DimtText;

            string pfad = "Images/holz300x300.png";
            List<Point2D> Data_X_Z_koordianten = new List<Point2D>();
            Children.Clear();
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte == null || MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte == null)
            {


                return;
            }
            // A plate with Id 30000 draws nothing, not even the axis lines.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 30000)
            {
                return;
            }
            // MetallChecked picks the texture path handed to every face built below.
            if (MainWindow.mainViewModel.InputViewModel.MetallChecked)
            {
                pfad = "Images/stahl2.jpg";

            }
            else
            {
                pfad = "Images/holz300x300.png";
            }
            List<Point3D> Data_X_Z_koordianten_neu = new List<Point3D>();
            List<Point3D> Data_X_Z_koordianten_neu0 = new List<Point3D>();
            List<Point3D> Data_X_Z_koordianten_neu1 = new List<Point3D>();
            List<Point3D> Data_X_Z_koordianten_neu2 = new List<Point3D>();
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 60000)
            {
                // Prism case: the list is read directly from the plate, not copied.
                Data_X_Z_koordianten = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;

                // Both cap outlines start with a point on the axis at (0, z, 0), then list every
                // corner, then repeat the first corner. Four corners give six points per cap.
                Data_X_Z_koordianten_neu.Add(new Point3D(0, z0, 0));
                Data_X_Z_koordianten_neu0.Add(new Point3D(0, z1, 0));
                for (int i = 0; i < Data_X_Z_koordianten.Count; i++)
                {
                    Data_X_Z_koordianten_neu.Add(new Point3D(Data_X_Z_koordianten[i].X, z0, Data_X_Z_koordianten[i].Y));
                    Data_X_Z_koordianten_neu0.Add(new Point3D(Data_X_Z_koordianten[i].X, z1, Data_X_Z_koordianten[i].Y));

                    // The last corner pairs with corner 0, so the side walls close the loop. Four
                    // corners give four Square3D walls, each spanning z1 to z0 between
                    // neighbouring corners.
                    if (i == Data_X_Z_koordianten.Count - 1)
                    {
                        Data_X_Z_koordianten_neu.Add(new Point3D(Data_X_Z_koordianten[0].X, z0, Data_X_Z_koordianten[0].Y));
                        Data_X_Z_koordianten_neu0.Add(new Point3D(Data_X_Z_koordianten[0].X, z1, Data_X_Z_koordianten[0].Y));
                        Square3D z = new Square3D(new Point3D(Data_X_Z_koordianten[i].X, z1, Data_X_Z_koordianten[i].Y), new Point3D(Data_X_Z_koordianten[0].X, z1, Data_X_Z_koordianten[0].Y),
                            new Point3D(Data_X_Z_koordianten[0].X, z0, Data_X_Z_koordianten[0].Y), new Point3D(Data_X_Z_koordianten[i].X, z0, Data_X_Z_koordianten[i].Y), pfad, "unbenannt");
                        Children.Add(z);
                    }
                    else
                    {
                        Square3D z = new Square3D(new Point3D(Data_X_Z_koordianten[i].X, z1, Data_X_Z_koordianten[i].Y), new Point3D(Data_X_Z_koordianten[i + 1].X, z1, Data_X_Z_koordianten[i + 1].Y),
                            new Point3D(Data_X_Z_koordianten[i + 1].X, z0, Data_X_Z_koordianten[i + 1].Y), new Point3D(Data_X_Z_koordianten[i].X, z0, Data_X_Z_koordianten[i].Y), pfad, "unbenannt");
                        Children.Add(z);
                    }
                }
                // Top cap at z0 and bottom cap at z1, built from the point lists filled in the
                // loop.
                Polygon3D p = new Polygon3D(ref Data_X_Z_koordianten_neu, pfad, "unbenannt");
                Children.Add(p);
                Polygon3D p1 = new Polygon3D(ref Data_X_Z_koordianten_neu0, pfad, "unbenannt");
                Children.Add(p1);
            }

            else
            {
                // Ring case: the first half of PlattenEckpunkte is one contour and the second half
                // is the other. Count / 2 rounds down, so with an odd count the second half holds
                // one more point.
                List<Point2D> Data_X_Z_koordianten1 = new List<Point2D>();

                for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                {
                    Data_X_Z_koordianten.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                }

                for (int i = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2;
                    i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                {
                    Data_X_Z_koordianten1.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                }
                // Only as many pairs as the first half holds are read. At the last index, entry 0
                // of each half is used instead of entry i, so each list ends where it began. Eight
                // corners give lists of four points each: corners 0, 1, 2 and then 0 again.
                for (int i = 0; i < Data_X_Z_koordianten.Count; i++)
                {
                    if (i == Data_X_Z_koordianten.Count - 1)
                    {
                        Data_X_Z_koordianten_neu.Add(new Point3D(Data_X_Z_koordianten[0].X, z0, Data_X_Z_koordianten[0].Y));
                        Data_X_Z_koordianten_neu0.Add(new Point3D(Data_X_Z_koordianten1[0].X, z0, Data_X_Z_koordianten1[0].Y));
                        Data_X_Z_koordianten_neu1.Add(new Point3D(Data_X_Z_koordianten[0].X, z1, Data_X_Z_koordianten[0].Y));
                        Data_X_Z_koordianten_neu2.Add(new Point3D(Data_X_Z_koordianten1[0].X, z1, Data_X_Z_koordianten1[0].Y));
                    }
                    else
                    {
                        Data_X_Z_koordianten_neu.Add(new Point3D(Data_X_Z_koordianten[i].X, z0, Data_X_Z_koordianten[i].Y));
                        Data_X_Z_koordianten_neu0.Add(new Point3D(Data_X_Z_koordianten1[i].X, z0, Data_X_Z_koordianten1[i].Y));
                        Data_X_Z_koordianten_neu1.Add(new Point3D(Data_X_Z_koordianten[i].X, z1, Data_X_Z_koordianten[i].Y));
                        Data_X_Z_koordianten_neu2.Add(new Point3D(Data_X_Z_koordianten1[i].X, z1, Data_X_Z_koordianten1[i].Y));
                    }
                }
                // The four rings are the face at z0, the face at z1, the wall of the first contour
                // and the wall of the second contour.
                Ring3D p = new Ring3D(ref Data_X_Z_koordianten_neu, ref Data_X_Z_koordianten_neu0, pfad, "unbenannt");
                Children.Add(p);
                Ring3D p2 = new Ring3D(ref Data_X_Z_koordianten_neu1, ref Data_X_Z_koordianten_neu2, pfad, "unbenannt");
                Children.Add(p2);
                Ring3D p3 = new Ring3D(ref Data_X_Z_koordianten_neu, ref Data_X_Z_koordianten_neu1, pfad, "unbenannt");
                Children.Add(p3);
                Ring3D p4 = new Ring3D(ref Data_X_Z_koordianten_neu0, ref Data_X_Z_koordianten_neu2, pfad, "unbenannt");
                Children.Add(p4);
            }
            // z achse
            List<Point3D> Data_Punkte = new List<Point3D>();
            // Each line is 20 units long and centred on the axis at height z0, one along X and one
            // along Z.
            Data_Punkte.Add(new Point3D(10, z0, 0));
            Data_Punkte.Add(new Point3D(-10, z0, 0));
            Linie3D L = new Linie3D(ref Data_Punkte, 1, System.Windows.Media.Colors.Blue, 0, null, "xz", false);
            Children.Add(L);
            List<Point3D> Data_Punkte1 = new List<Point3D>();
            Data_Punkte1.Add(new Point3D(0, z0, -10));
            Data_Punkte1.Add(new Point3D(0, z0, 10));
            Linie3D L1 = new Linie3D(ref Data_Punkte1, 1, System.Windows.Media.Colors.Blue, 0, null, "xz", false);
            Children.Add(L1);
        }


    }
}
