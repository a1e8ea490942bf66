/*
 * Builds a WPF 3D six-sided prism, textured from an image file, whose underside sits at DimtText
 * plus AbstandEText and whose top is 15 units higher. Dependency properties supply the heights and
 * the selected anchor. Their change callbacks either move the model to a fixed plan position and
 * rebuild it, or rebuild it in place while the main view model's ZeichenPause flag is off. Each
 * rebuild clears Children first, so it replaces the previous geometry instead of adding to it,
 * while the lights live separately in Content.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using AnchorDesign.Backend;

namespace AnchorDesign.View
{

    public class Mutter : ModelVisual3D
    {
        private static Random zufall = new Random();
        /// <summary>
        /// These are static, so each new instance's setSzene replaces them; they hold the lights of
        /// the most recently constructed instance.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;


        // Objektdefinitionen
        //  Erkennung von Eigenschaftsaenderung                         
        // Dimensionen des Stahlteils
        public static readonly DependencyProperty NeuZeichnenProperty =
        DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Mutter),
          new PropertyMetadata(true, OnNeuZeichnenChanged));
        /// <summary>
        /// Replacing the anchor rebuilds the prism without moving it unless drawing is paused; a
        /// null anchor leaves the model empty.
        /// </summary>
        public static readonly DependencyProperty SelectedAnchorProperty =
        DependencyProperty.Register("SelectedAnchor", typeof(Zulassungswerte), typeof(Mutter),
          new PropertyMetadata(new Zulassungswerte(), OnSelectedAnchorChanged));
        /// <summary>
        /// Base height of the prism, default 10; a real change moves the model to (50, 50) and
        /// rebuilds it.
        /// </summary>
        public static readonly DependencyProperty DimtTextProperty =
          DependencyProperty.Register("DimtText", typeof(double), typeof(Mutter),
            new PropertyMetadata(10.0, OnPlattenHoeheChanged));
        /// <summary>
        /// Offset added to that base; a change is acted on only while AbstandETextEnabled is true.
        /// </summary>
        public static readonly DependencyProperty AbstandEProperty =
          DependencyProperty.Register("AbstandEText", typeof(double), typeof(Mutter),
            new PropertyMetadata(0.0, OnSchichthoeheChanged));
        /// <summary>
        /// zeichneDuebel adds AbstandEText whether or not this flag is set; the flag only decides
        /// whether offset changes trigger a rebuild, and only switching it on rebuilds.
        /// </summary>
        public static readonly DependencyProperty AbstandETextEnabledProperty =
          DependencyProperty.Register("AbstandETextEnabled", typeof(bool), typeof(Mutter),
            new PropertyMetadata(false, OnAbstandETextEnabledChanged));

        private static void OnDimTChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dEquals(e.NewValue, e.OldValue))
            {
                ((Mutter)d).mutterPositionAendern(50, 50);
            }
        }
        public double DimtText
        {
            get { return (double)GetValue(DimtTextProperty); }
            set { SetValue(DimtTextProperty, value); }
        }

        public double AbstandEText
        {
            get { return (double)GetValue(AbstandEProperty); }
            set { SetValue(AbstandEProperty, value); }
        }
        public bool AbstandETextEnabled
        {
            get { return (bool)GetValue(AbstandETextEnabledProperty); }
            set { SetValue(AbstandETextEnabledProperty, value); }
        }

        private static void OnSchichthoeheChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dEquals(e.NewValue, e.OldValue))
            {
                // While the flag is off an offset change is ignored here, but the next rebuild
                // from any other trigger still uses the new value.
                if (((Mutter)(object)d).AbstandETextEnabled == true)
                {
                    ((Mutter)d).mutterPositionAendern(50, 50);
                }

            }
        }
        private static void OnAbstandETextEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dEquals(e.NewValue, e.OldValue))
            {
                if (((Mutter)(object)d).AbstandETextEnabled == true)
                {
                    ((Mutter)d).mutterPositionAendern(50, 50);
                }
            }
        }
        /// <summary>
        /// Replaces the whole Transform with a single translation, so any earlier transform is
        /// dropped; posY goes to Z because Y is height. Every caller in this class passes (50, 50).
        /// </summary>
        public void mutterPositionAendern(double posX, double posY)
        {

            Transform3DGroup group1 = new Transform3DGroup();

            TranslateTransform3D translateTransform1 = new TranslateTransform3D();
            translateTransform1.OffsetX = posX;
            translateTransform1.OffsetZ = posY;
            translateTransform1.OffsetY = 0;

            group1.Children.Add(translateTransform1);

            this.Transform = group1;

            zeichneDuebel();
        }

        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }
        public Zulassungswerte SelectedAnchor
        {
            get { return (Zulassungswerte)GetValue(SelectedAnchorProperty); }
            set { SetValue(SelectedAnchorProperty, value); }
        }
        private static void OnSelectedAnchorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Rebuilds in place only while ZeichenPause is false; a change made while paused is
            // not replayed later by this callback.
            if (MainWindow.mainViewModel.ZeichenPause == false)
            {
                ((Mutter)d).zeichneDuebel();
            }
        }
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // NeuZeichnen acts only as a redraw trigger: any change of its value, to true or
            // false, rebuilds while drawing is not paused.
            if (MainWindow.mainViewModel.ZeichenPause == false)
            {
                ((Mutter)(object)d).zeichneDuebel();
            }
        }
        private static void OnPlattenHoeheChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // dEquals compares the boxed old and new doubles, so setting the same value neither
            // moves nor rebuilds the model.
            if (!dEquals(e.NewValue, e.OldValue))
            {
                ((Mutter)d).mutterPositionAendern(50, 50);
            }
        }
        public Mutter()
        {
            // In the designer the model stays empty, with no lights and no geometry.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            // Lights go into Content and the prism into Children, so the Children.Clear in
            // zeichneDuebel never removes the lights.
            Content = setSzene();

            zeichneDuebel();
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

            group1.Children.Add(myDirectionalLight);
            group1.Children.Add(myDirectionalLightBack);

            return group1;
        }

        public void zeichneDuebel()
        {
            string myTextureFile = "Images/stahl5.png";
            double boltYStart = 0;
            double boltYEnd = 0;
            List<Point2D> myCircles = new List<Point2D>();

            // Clearing first means a null anchor leaves nothing drawn and each call replaces the
            // previous prism.
            this.Children.Clear();

            if (SelectedAnchor == null)
            {
                return;
            }

            // Worked with the defaults DimtText 10 and AbstandEText 0: the base is at 10 and,
            // after the next lines, the top is at 25.
            boltYStart = DimtText + AbstandEText;
            boltYEnd = SelectedAnchor.Av_Mutterhoehe;
            boltYEnd = boltYStart +15;  // fest vorgegeben 

            // Six corners on a 15-unit diameter make a hexagon; repeating the first corner at the
            // end closes the outline for zeichneBauteil.
            myCircles = createCircle(15, 6);
            myCircles.Add(myCircles[0]);

            zeichneBauteil(ref myCircles, boltYStart, boltYEnd, myTextureFile);
        }

        /// <summary>
        /// Extrudes a closed outline between two heights. It adds one quad per outline edge for the
        /// walls, plus a top and a bottom polygon. Each polygon's point list starts at the axis
        /// point (0, y, 0), then lists every outline point and the first one again. Outline X maps
        /// to world X and outline Y to world Z.
        /// </summary>
        private void zeichneBauteil(ref List<Point2D> eckPoints, double yhoeheStart, double yhoeheEnd, string textureBild)
        {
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
                        , new Point3D(eckPoints[count].X, yhoeheEnd, eckPoints[count].Y), textureBild, "unbenannt");
                    this.Children.Add(p3DI);
                }
                else
                {
                    Square3D p3DI = new Square3D(
                        new Point3D(eckPoints[count].X, yhoeheStart, eckPoints[count].Y)
                        , new Point3D(eckPoints[count + 1].X, yhoeheStart, eckPoints[count + 1].Y)
                        , new Point3D(eckPoints[count + 1].X, yhoeheEnd, eckPoints[count + 1].Y)
                        , new Point3D(eckPoints[count].X, yhoeheEnd, eckPoints[count].Y), textureBild, "unbenannt");
                    this.Children.Add(p3DI);
                }
            }
            yDeckel3D = new Polygon3D(ref p3D, textureBild, "unbenannt");
            this.Children.Add(yDeckel3D);
            pLower = new Polygon3D(ref pLower3D, textureBild, "unbenannt");
            this.Children.Add(pLower);
        }

        /// <summary>
        /// Compares boxed values: doubles within 1E-36 of each other, or equal bools, count as
        /// equal, and any other pairing, including mixed types or null, returns false.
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
        /// Returns sectorAnzahl points, starting at (0, r) with x = r·sin and y = r·cos of a
        /// negative step angle. Worked: diameter 15 with 6 sectors gives r = 7.5, 60° steps, and a
        /// second corner at (-6.50, 3.75).
        /// </summary>
        private static List<Point2D> createCircle(double durchmesser, double sectorAnzahl)
        {
            List<Point2D> pcoord = new List<Point2D>();
            double wx, wy;
            double wSector = -360 / sectorAnzahl;
            double wRadius = durchmesser / 2;

            for (int count = 0; count < sectorAnzahl; count++)
            {
                wy = wRadius * Math.Cos(((Math.PI / 180) * wSector) * count);
                wx = wRadius * Math.Sin(((Math.PI / 180) * wSector) * count);
                pcoord.Add(new Point2D(wx, wy));
            }
            return pcoord;

        }

    }
}
