/*
 * Builds the WPF 3D model of a concrete block: a top face, a bottom face, textured side faces,
 * black arrow triangles pointing at each side, and grey edge lines. Extents and thickness come
 * from MainWindow.mainViewModel. The model is rebuilt by ZeichneBeton, which runs in the
 * constructor and whenever the NeuZeichnen flag flips. GetSurfacePoints lays a random zigzag path
 * for every side whose edge checkbox is unchecked; a checked side gets a straight face. Each
 * side's arrow and edge line are two-way bound to that side's Markiert property, so setting the
 * flag highlights both, and highlighting either one sets the flag.
 */
using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// Dreidimensionale Darstellung des Betons mit markierbaren Seiten.
    /// </summary>
    public class Beton : ModelVisual3D, INotifyPropertyChanged
    {

        /// <summary>
        /// Shared by every instance and seeded once, so each redraw produces a new zigzag rather
        /// than the same sequence again.
        /// </summary>
        private static Random zufall = new Random();
        /// <summary>
        /// Static, so every new Beton overwrites the lights created by the previous instance.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;
        public static int zbz = 1;

        /// <summary>
        /// Upper limit for the drawn thickness; a DickehText of 1000 is drawn as 720.
        /// </summary>
        private const double maximaleBetonHoehe = 720;

        /// <summary>
        /// Backing fields for the four side flags, one per side of the block.
        /// </summary>
        private bool vorneFeldMarkiert, hintenFeldMarkiert, linksFeldMarkiert, rechtsFeldMarkiert;

        #region Dependency-Properties

        /// <summary>
        /// Beschreibung des Betons und der Position der Anker muss neu gezeichnet werden.
        /// </summary>
        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// Default is true; only a change between true and false triggers OnNeuZeichnenChanged, so
        /// callers request a redraw by toggling the value.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty =

                       DependencyProperty.Register("NeuZeichnen", typeof(bool),
                       typeof(Beton), new PropertyMetadata(true, OnNeuZeichnenChanged));

        /// <summary>
        /// Beim Ändern des Parameters NeuZeichnen wird der Beton neu gezeichnet.
        /// </summary>
        /// <param name="d">der zu zeichnende Beton</param>
        /// <param name="e">alter und neuer Wert des Parameters</param>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Redraws only when the value really differs and the main view model is not pausing
            // drawing; otherwise the change is only stored.
            if (!dEquals(e.NewValue, e.OldValue) && !MainWindow.mainViewModel.ZeichenPause)
                ((Beton)d).ZeichneBeton();
        }

        /// <summary>
        /// Vorderseite des Betons markieren.
        /// </summary>
        public bool VorneFeldMarkiert
        {
            get
            {
                return vorneFeldMarkiert;
            }
            // These flags are plain CLR properties, not dependency properties, so the TwoWay
            // bindings built in ZeichneBeton see changes only through the PropertyChanged event
            // raised here; the other three sides work the same way.
            set
            {
                vorneFeldMarkiert = value;
                OnPropertyChanged("VorneFeldMarkiert");
            }
        }

        /// <summary>
        /// Rückseite des Betons markieren.
        /// </summary>
        public bool HintenFeldMarkiert
        {
            get
            {
                return hintenFeldMarkiert;
            }
            set
            {
                hintenFeldMarkiert = value;
                OnPropertyChanged("HintenFeldMarkiert");
            }
        }

        /// <summary>
        /// Linke Seite des Betons markieren.
        /// </summary>
        public bool LinksFeldMarkiert
        {
            get
            {
                return linksFeldMarkiert;
            }
            set
            {
                linksFeldMarkiert = value;
                OnPropertyChanged("LinksFeldMarkiert");
            }
        }

        /// <summary>
        /// Rechte Seite des Betons markieren.
        /// </summary>
        public bool RechtsFeldMarkiert
        {
            get
            {
                return rechtsFeldMarkiert;
            }
            set
            {
                rechtsFeldMarkiert = value;
                OnPropertyChanged("RechtsFeldMarkiert");
            }
        }
        #endregion

        /// <summary>
        /// Setzen der neuen Höhe als Y-Wert der Oberfläche einzelner Polygone.
        /// </summary>
        /// <param name="neueHoehe">neue Höhe des Betons</param>
        public void zeichneNeueHoehe(double neueHoehe)
        {
            // Adjusts the thickness of the existing faces in place, without new random points, so
            // the current zigzag outline is kept; arrows, cubes and lines are left untouched.
            foreach (Object po in Children)
            {
                // Square3D is tested first, so a child that is both a Square3D and a Polygon3D
                // receives the Square3D call.
                if (po is Square3D)
                {
                    Square3D kopie = (Square3D)po;
                    kopie.setYValuesBeton(neueHoehe);
                }
                else if (po is Polygon3D)
                {
                    Polygon3D kopie = (Polygon3D)po;
                    kopie.setYValuesBeton(neueHoehe);
                }
            }
        }

        /// <summary>
        /// Skipping in design mode avoids ZeichneBeton, which reads MainWindow.mainViewModel.
        /// </summary>
        public Beton()
        {
            // Check if the control is being rendered by Blend.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            // Content holds only the lighting; all geometry goes into Children, which ZeichneBeton
            // clears and refills.
            Content = setLights();
            ZeichneBeton();
        }

        /// <summary>
        /// Builds the light group that becomes Content; only the first directional light is added
        /// to the returned group.
        /// </summary>
        private Model3DGroup setLights()
        {
            Model3DGroup myModelGroup = new Model3DGroup();
            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);
            myModelGroup.Children.Add(myDirectionalLight);
            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            return myModelGroup;
        }

        /// <summary>
        /// Beton mit Modifikatoren als 3D-Modell zeichnen
        /// </summary>
        public void ZeichneBeton()
        {
            // Thickness of the block, capped at maximaleBetonHoehe; the top face lies at y = 0 and
            // the bottom at y = -hoeheBeton.
            double hoeheBeton = Math.Min(MainWindow.mainViewModel.InputViewModel.DickehText, maximaleBetonHoehe);
            string texturBetonTransparent = @"Images/betonLaborTransparent.png";
            string texturBeton = @"Images/betonLabor.png";
            // Model X is the design X and model Z is the design Y, so minBreite is the length of
            // the left and right sides along Z, and minHoehe is the length of the front and back
            // sides along X.
            double minBreite = MainWindow.mainViewModel.BetonrandYneg + MainWindow.mainViewModel.BetonrandYpos;
            double minHoehe = MainWindow.mainViewModel.BetonrandXneg + MainWindow.mainViewModel.BetonrandXpos;

            // A count of 0 gives a single straight face, which is what a side with a set edge
            // distance gets.
            int zWiederholungL = 0, zWiederholungR = 0, zWiederholungO = 0, zWiederholungU = 0;
            // The count grows with side length and is capped at 20; for example, a length of 1000
            // gives round(15) = 15 segments, and a length of 2000 gives 30, which is capped to 20.
            if (!MainWindow.mainViewModel.InputViewModel.RandLinksChecked)
                zWiederholungL = (int)Math.Round(Math.Min(minBreite * 0.015, 20));
            if (!MainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                zWiederholungR = (int)Math.Round(Math.Min(minBreite * 0.015, 20));
            if (!MainWindow.mainViewModel.InputViewModel.RandObenChecked)
                zWiederholungO = (int)Math.Round(Math.Min(minHoehe * 0.015, 20));
            if (!MainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                zWiederholungU = (int)Math.Round(Math.Min(minHoehe * 0.015, 20));

            //die übergebene Punkte werden in stetiger Abfolge der Reihe nach zuerst der horizontale Weg, dann der vertical etc. zu einem Gesamt-Array hinzugefügt
            Children.Clear();
            // vOberflaecheHorizontal and vUnterKante collect the closed outline at the top and
            // bottom; the four vi lists each collect the polyline of one side for its edge line.
            List<Point3D> vOberflaecheHorizontal = new List<Point3D>();
            List<Point3D> vUnterKante = new List<Point3D>();
            List<Point3D> viUnterHorizontal = new List<Point3D>();
            List<Point3D> viOberHorizontal = new List<Point3D>();
            List<Point3D> viOberVertical = new List<Point3D>();
            List<Point3D> viUnterVertical = new List<Point3D>();
            // The four paths run in order front, right, back, left, each starting where the
            // previous one ends, so their points form one continuous ring around the block.
            Point3D[,] PointsUp = GetSurfacePoints(new Point3D(-MainWindow.mainViewModel.BetonrandXneg, 0, MainWindow.mainViewModel.BetonrandYneg), new Point3D(MainWindow.mainViewModel.BetonrandXpos, 0, MainWindow.mainViewModel.BetonrandYneg),
                zWiederholungU, hoeheBeton);
            // This path runs toward smaller Z, so GetSurfacePoints takes its negative-step branch.
            Point3D[,] PointsRight = GetSurfacePoints(new Point3D(MainWindow.mainViewModel.BetonrandXpos, 0, MainWindow.mainViewModel.BetonrandYneg), new Point3D(MainWindow.mainViewModel.BetonrandXpos, 0, -MainWindow.mainViewModel.BetonrandYpos),
                zWiederholungR, hoeheBeton);
            Point3D[,] PointsDown = GetSurfacePoints(new Point3D(MainWindow.mainViewModel.BetonrandXpos, 0, -MainWindow.mainViewModel.BetonrandYpos), new Point3D(-MainWindow.mainViewModel.BetonrandXneg, 0, -MainWindow.mainViewModel.BetonrandYpos),
                zWiederholungO, hoeheBeton);
            Point3D[,] PointsLeft = GetSurfacePoints(new Point3D(-MainWindow.mainViewModel.BetonrandXneg, 0, -MainWindow.mainViewModel.BetonrandYpos), new Point3D(-MainWindow.mainViewModel.BetonrandXneg, 0, MainWindow.mainViewModel.BetonrandYneg),
                zWiederholungL, hoeheBeton);
            // Column 3 holds each segment's top start point; appending them side by side gives the
            // outline in ring order, and the bottom outline is the same points dropped to
            // -hoeheBeton.
            for (int i = 0; i < PointsUp.GetLength(0); i++)
            {
                vOberflaecheHorizontal.Add(PointsUp[i, 3]);
                vUnterKante.Add(new Point3D(PointsUp[i, 3].X, -hoeheBeton, PointsUp[i, 3].Z));
                // A side's polyline needs the starting corner once, followed by the end point
                // (column 2) of every segment; the last end point is the exact corner.
                if (i == 0)
                    viOberHorizontal.Add(PointsUp[i, 3]);
                viOberHorizontal.Add(PointsUp[i, 2]);
            }
            for (int i = 0; i < PointsRight.GetLength(0); i++)
            {
                vOberflaecheHorizontal.Add(PointsRight[i, 3]);
                vUnterKante.Add(new Point3D(PointsRight[i, 3].X, -hoeheBeton, PointsRight[i, 3].Z));
                if (i == 0)
                    viOberVertical.Add(PointsRight[i, 3]);
                viOberVertical.Add(PointsRight[i, 2]);
            }
            for (int i = 0; i < PointsDown.GetLength(0); i++)
            {
                vOberflaecheHorizontal.Add(PointsDown[i, 3]);
                vUnterKante.Add(new Point3D(PointsDown[i, 3].X, -hoeheBeton, PointsDown[i, 3].Z));
                if (i == 0)
                    viUnterHorizontal.Add(PointsDown[i, 3]);
                viUnterHorizontal.Add(PointsDown[i, 2]);
            }
            for (int i = 0; i < PointsLeft.GetLength(0); i++)
            {
                vOberflaecheHorizontal.Add(PointsLeft[i, 3]);
                vUnterKante.Add(new Point3D(PointsLeft[i, 3].X, -hoeheBeton, PointsLeft[i, 3].Z));
                if (i == 0)
                    viUnterVertical.Add(PointsLeft[i, 3]);
                viUnterVertical.Add(PointsLeft[i, 2]);
            }
            // Repeats the first corner so the outline rings close.
            vOberflaecheHorizontal.Add(new Point3D(-MainWindow.mainViewModel.BetonrandXneg, 0, MainWindow.mainViewModel.BetonrandYneg));
            vUnterKante.Add(new Point3D(-MainWindow.mainViewModel.BetonrandXneg, -hoeheBeton, MainWindow.mainViewModel.BetonrandYneg));
            // One side face per segment; the loop bound matches the anzahl + 1 rows returned by
            // GetSurfacePoints.
            for (int i = 0; i <= zWiederholungU; i++)
            {
                Square3D x1 = new Square3D(PointsUp[i, 0], PointsUp[i, 1], PointsUp[i, 2], PointsUp[i, 3], texturBetonTransparent, "unbenannt");
                Children.Add(x1);
            }
            // The arrow lies at y = 1, just above the top face. Its tip is 10 units inside the
            // front side, and its 30-unit-wide base is 25 units inside, so it points at that side.
            Triangle3D numD0 = new Triangle3D(new Point3D(0, 1, PointsUp[0, 0].Z - 10), new Point3D(-15, 1, PointsUp[0, 0].Z - 25), new Point3D(15, 1, PointsUp[0, 0].Z - 25), Colors.Black, "vorneD");
            // A new binding is needed on every redraw because Children.Clear removes the previous
            // arrows together with their bindings.
            Binding myVorderseiteMarkierenBinding = new Binding("VorneFeldMarkiert");
            myVorderseiteMarkierenBinding.Source = this;
            myVorderseiteMarkierenBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // TwoWay keeps the arrow's FeldMarkiert and VorneFeldMarkiert in step in both
            // directions.
            myVorderseiteMarkierenBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(numD0, Triangle3D.FeldMarkiertProperty, myVorderseiteMarkierenBinding);
            Children.Add(numD0);
            for (int i = 0; i <= zWiederholungR; i++)
            {
                Square3D x2 = new Square3D(PointsRight[i, 0], PointsRight[i, 1], PointsRight[i, 2], PointsRight[i, 3], texturBetonTransparent, "unbenannt");
                Children.Add(x2);
            }
            // The right arrow uses the same layout turned onto the X axis: tip 10 units inside the
            // right side, base 25 units inside.
            Triangle3D numD1 = new Triangle3D(new Point3D(PointsRight[0, 0].X - 10, 1, 0), new Point3D(PointsRight[0, 0].X - 25, 1, 15), new Point3D(PointsRight[0, 0].X - 25, 1, -15), Colors.Black, "rechtsD");
            Binding myRechteSeiteMarkierenBinding = new Binding("RechtsFeldMarkiert");
            myRechteSeiteMarkierenBinding.Source = this;
            myRechteSeiteMarkierenBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            myRechteSeiteMarkierenBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(numD1, Triangle3D.FeldMarkiertProperty, myRechteSeiteMarkierenBinding);
            Children.Add(numD1);
            for (int i = 0; i <= zWiederholungO; i++)
            {
                Square3D x3 = new Square3D(PointsDown[i, 0], PointsDown[i, 1], PointsDown[i, 2], PointsDown[i, 3], texturBetonTransparent, "unbenannt");
                Children.Add(x3);
            }
            // Mirrors the front arrow at the back side, so the Z offsets are added instead of
            // subtracted.
            Triangle3D numD2 = new Triangle3D(new Point3D(0, 1, PointsDown[0, 0].Z + 10), new Point3D(15, 1, PointsDown[0, 0].Z + 25), new Point3D(-15, 1, PointsDown[0, 0].Z + 25), Colors.Black, "hintenD");
            Binding myHinterseiteMarkierenBinding = new Binding("HintenFeldMarkiert");
            myHinterseiteMarkierenBinding.Source = this;
            myHinterseiteMarkierenBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            myHinterseiteMarkierenBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(numD2, Triangle3D.FeldMarkiertProperty, myHinterseiteMarkierenBinding);
            Children.Add(numD2);
            for (int i = 0; i <= zWiederholungL; i++)
            {
                Square3D x4 = new Square3D(PointsLeft[i, 0], PointsLeft[i, 1], PointsLeft[i, 2], PointsLeft[i, 3], texturBetonTransparent, "unbenannt");
                Children.Add(x4);
            }
            // Mirrors the right arrow at the left side, so the X offsets are added instead of
            // subtracted.
            Triangle3D numD3 = new Triangle3D(new Point3D(PointsLeft[0, 0].X + 10, 1, 0), new Point3D(PointsLeft[0, 0].X + 25, 1, -15), new Point3D(PointsLeft[0, 0].X + 25, 1, 15), Colors.Black, "linksD");
            Binding myLinkeSeiteMarkierenBinding = new Binding("LinksFeldMarkiert");
            myLinkeSeiteMarkierenBinding.Source = this;
            myLinkeSeiteMarkierenBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            myLinkeSeiteMarkierenBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(numD3, Triangle3D.FeldMarkiertProperty, myLinkeSeiteMarkierenBinding);
            Children.Add(numD3);
            // The top face is drawn with the opaque texture and the bottom face with the
            // transparent one, built from the ring-ordered outlines.
            Polygon3D surfacePolygon = new Polygon3D(ref vOberflaecheHorizontal, texturBeton, "unbenannt");
            Children.Add(surfacePolygon);
            // The bottom face is named "unten"; the other faces share the name "unbenannt".
            Polygon3D bottomPolygon = new Polygon3D(ref vUnterKante, texturBetonTransparent, "unten");
            Children.Add(bottomPolygon);
            //Linie links
            double qSize = 3;
            // A 3-unit cube marks the corner where the left polyline starts.
            Point3D pm = viUnterVertical[0];
            Cube3D pm0 = new Cube3D(ref pm, qSize, qSize, qSize, Colors.Gray, "unbenannt");
            Children.Add(pm0);
            // The left edge line is bound to the same flag as the left arrow, so marking the side
            // highlights both the arrow and the line.
            Linie3D pm1 = new Linie3D(ref viUnterVertical, qSize, Colors.Gray, 0, "left", "xz", true);
            Binding myLinksRandMarkierenBinding = new Binding("LinksFeldMarkiert");
            myLinksRandMarkierenBinding.Source = this;
            myLinksRandMarkierenBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            myLinksRandMarkierenBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(pm1, Linie3D.FeldMarkiertProperty, myLinksRandMarkierenBinding);
            Children.Add(pm1);

            //Linie vorne
            Point3D pn = viOberHorizontal[0];
            Cube3D pn0 = new Cube3D(ref pn, qSize, qSize, qSize, Colors.Gray, "unbenannt");
            Children.Add(pn0);
            Linie3D pn1 = new Linie3D(ref viOberHorizontal, qSize, Colors.Gray, 0, "front", "xz", true);
            Binding myVorderesRandMarkierenBinding = new Binding("VorneFeldMarkiert");
            myVorderesRandMarkierenBinding.Source = this;
            myVorderesRandMarkierenBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            myVorderesRandMarkierenBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(pn1, Linie3D.FeldMarkiertProperty, myVorderesRandMarkierenBinding);
            Children.Add(pn1);

            //Linie hinten
            Point3D po = viUnterHorizontal[0];
            Cube3D po0 = new Cube3D(ref po, qSize, qSize, qSize, Colors.Gray, "unbenannt");
            Children.Add(po0);
            Linie3D po1 = new Linie3D(ref viUnterHorizontal, qSize, Colors.Gray, 0, "back", "xz", true);
            Binding myHinteresRandMarkierenBinding = new Binding("HintenFeldMarkiert");
            myHinteresRandMarkierenBinding.Source = this;
            myHinteresRandMarkierenBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            myHinteresRandMarkierenBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(po1, Linie3D.FeldMarkiertProperty, myHinteresRandMarkierenBinding);
            Children.Add(po1);

            //Linie rechts
            Point3D pp = viOberVertical[0];
            Cube3D pp0 = new Cube3D(ref pp, qSize, qSize, qSize, Colors.Gray, "unbenannt");
            Children.Add(pp0);
            Linie3D pp1 = new Linie3D(ref viOberVertical, qSize, Colors.Gray, 0, "right", "xz", true);
            Binding myRechtsRandMarkierenBinding = new Binding("RechtsFeldMarkiert");
            myRechtsRandMarkierenBinding.Source = this;
            myRechtsRandMarkierenBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            myRechtsRandMarkierenBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(pp1, Linie3D.FeldMarkiertProperty, myRechtsRandMarkierenBinding);
            Children.Add(pp1);
        }

        /// <summary>
        /// Abhängig von Start, End und Anzahl der Modifikatoren wird ein zufällig verteilter Weg gelegt.
        /// </summary>
        /// <param name="start">Startpunkt des Weges.</param>
        /// <param name="end">Endpunkt des Weges.</param>
        /// <param name="anzahl">Anzahl der Zacken auf dem Weg.</param>
        /// <param name="hoehe">Höhe des Betons.</param>
        /// <returns>Eckpunkte der Seitenflächen entlang des Weges.</returns>
        private static Point3D[,] GetSurfacePoints(Point3D start, Point3D end, int anzahl, double hoehe)
        {
            // Only one of the two distances is non-zero for an axis-aligned side, and that
            // distance decides which branch below lays the path.
            double xStreckeBetragt = Math.Abs(end.X - start.X);
            double zStreckeBetragt = Math.Abs(end.Z - start.Z);

            double oberflaecheX = start.X;
            double oberflaecheZ = start.Z;

            // rechtWiederholungsZaehler is the average segment length, deltaGesamt is the gap
            // between the target position and the position reached so far, and rechtDelta flips
            // the sign of the sideways offset for every segment.
            int rechtWiederholungsZaehler, deltaGesamt = 0, rechtDelta = 1;
            double deltaZufall = 0;
            // With a count of 0, deltaZufall stays 0 and the single segment is later stretched to
            // the end point, giving a straight face.
            if (anzahl == 0)
                rechtWiederholungsZaehler = 0;
            else rechtWiederholungsZaehler = (int)Math.Round(Math.Max(xStreckeBetragt / anzahl, zStreckeBetragt / anzahl));

            // Each row is one side face: column 0 is the bottom start, column 3 the top start,
            // column 1 the bottom end and column 2 the top end.
            Point3D[,] opoints = new Point3D[anzahl + 1, 4];
            for (int i = 0; i <= anzahl; i++)
            {
                // Sideways jag of 5 to 9 units, alternating in direction from one segment to the
                // next.
                double abwK = zufall.Next(5, 10) * rechtDelta;
                // The start points are taken before the position is advanced, so each segment
                // begins exactly where the previous one ended.
                opoints[i, 0] = new Point3D(oberflaecheX, -hoehe, oberflaecheZ);
                opoints[i, 3] = new Point3D(oberflaecheX, 0, oberflaecheZ);
                // The path runs along X; the Z coordinate swings around start.Z by the jag.
                if (xStreckeBetragt > 0)
                {
                    oberflaecheZ = start.Z + abwK;
                    // Moves forward while at least 25 units remain before the end; otherwise it
                    // steps backward. This makes a path toward smaller coordinates use the
                    // negative branch.
                    if (oberflaecheX <= end.X - 25)
                    {
                        // The step lies between 25 and the average length plus the remaining gap
                        // (exclusive). Example: from -300 to 300 with 6 segments, the average is
                        // 100. A first step of 80 reaches -220, and deltaGesamt = round(100 - 300
                        // + 220) = 20, so the next step may reach up to 119, pulling the path back
                        // toward the 100-per-segment target.
                        if (anzahl > 0)
                            deltaZufall = zufall.Next(25, rechtWiederholungsZaehler + deltaGesamt);
                        oberflaecheX = oberflaecheX + deltaZufall;
                        deltaGesamt = (int)Math.Round((i + 1) * rechtWiederholungsZaehler + start.X - oberflaecheX);
                    }
                    else
                    {
                        // Mirror of the forward case with negative steps; the gap is measured
                        // against a target that moves by -rechtWiederholungsZaehler per segment.
                        if (anzahl > 0)
                            deltaZufall = zufall.Next(-rechtWiederholungsZaehler + deltaGesamt, -25);
                        oberflaecheX = oberflaecheX + deltaZufall;
                        deltaGesamt = (int)Math.Round((i + 1) * -rechtWiederholungsZaehler + start.X - oberflaecheX);
                    }
                    rechtDelta *= -1;
                }
                // Same scheme along Z for the left and right sides, with the jag applied to X.
                if (zStreckeBetragt > 0)
                {
                    oberflaecheX = start.X + abwK;
                    if (oberflaecheZ <= end.Z - 25)
                    {
                        if (anzahl > 0)
                            deltaZufall = zufall.Next(25, rechtWiederholungsZaehler + deltaGesamt);
                        oberflaecheZ += deltaZufall;
                        deltaGesamt = (int)Math.Round((i + 1) * rechtWiederholungsZaehler + start.Z - oberflaecheZ);
                    }
                    else
                    {
                        if (anzahl > 0)
                            deltaZufall = zufall.Next(-rechtWiederholungsZaehler + deltaGesamt, -25);
                        oberflaecheZ = oberflaecheZ + deltaZufall;
                        deltaGesamt = (int)Math.Round((i + 1) * -rechtWiederholungsZaehler + start.Z - oberflaecheZ);
                    }
                    rechtDelta *= -1;
                }
                // The end points use the advanced position, which becomes the start of the next
                // row.
                opoints[i, 1] = new Point3D(oberflaecheX, -hoehe, oberflaecheZ);
                opoints[i, 2] = new Point3D(oberflaecheX, 0, oberflaecheZ);
            }
            // The last segment is always pinned to the exact end corner, so the random drift
            // cannot leave a gap at the block corner.
            opoints[anzahl, 1] = new Point3D(end.X, -hoehe, end.Z);
            opoints[anzahl, 2] = new Point3D(end.X, 0, end.Z);

            return opoints;
        }

        /// <summary>
        /// Unterscheidet beim Vergleich zwischen bool- und double-Daten.
        /// </summary>
        /// <param name="d1">Datentyp 1.</param>
        /// <param name="d2">Datentyp 2.</param>
        /// <returns>ob beide Werte gleich sind</returns>
        private static bool dEquals(object d1, object d2)
        {
            // Two doubles count as equal when they lie within a tiny band of each other; two bools
            // are compared by value.
            if (d1 is double && d2 is double)
            {
                double x1 = (double)d1;
                double x2 = (double)d2;

                if (x1 <= x2 + 0.000000000000000000000000000000000001 && x1 >= x2 - 0.000000000000000000000000000000000001)
                    return true;
            }
            else if (d1 is bool && d2 is bool)
            {
                if ((bool)d1 == (bool)d2)
                    return true;
            }
            // Mixed types, null or any other type compare as unequal, so OnNeuZeichnenChanged then
            // redraws.
            return false;
        }

        /// <summary>
        /// Vergleichen von Fliesskommazahlen d1 und d2.
        /// </summary>
        /// <param name="d1">Double Wert 1</param>
        /// <param name="d2">Double Wert 2</param>
        /// <returns>gibt zurück ob Werte gleich sind.</returns>
        private static bool dEquals(double d1, double d2)
        {
            // Same tolerance band as in the object overload, for values already typed as double.
            if (d1 <= d2 + 0.000000000000000000000000000000000001 && d1 >= d2 - 0.000000000000000000000000000000000001)
                return true;
            return false;
        }

        /// <summary>
        /// Event, welches das Ändern eines Bindable-Properties überwacht
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Wird ausgelöst, falls sich ein Property ändert
        /// </summary>
        /// <param name="propertyName">Name des Properties, welches sich geändert hat (standardmässig auf den aktuellen Namen gesetzt)</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Without subscribers the event is null, so the check avoids raising it; the setters
            // pass their names explicitly rather than relying on CallerMemberName.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
