/*
 * Builds and frames a WPF 3D scene. It draws a concrete block with jagged random edges, builds
 * extruded prisms from a footprint, and places a perspective camera on the shared main window.
 * Every method is static and works on the same main window, view model, random generator and
 * ModelVisual3D containers. The camera reset methods all start from the same base pose: position
 * near (0, 700, 1240), look direction (0, -0.6, -1), up (0, 1, 1), 40° field of view and a -30°
 * turn about Y. They differ in how they then move the camera to fit the drawing. Geometry methods
 * put their faces into the static visuals, and zeichneBeton adds its visual to the viewport.
 */
using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using AnchorDesign.View.ViewModels;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Markup;

namespace AnchorDesign.View
{
    public abstract class Zeichnung 
    {
        /// <summary>
        /// Both references are read once, when the type is first used, so MainWindow.mainViewModel
        /// must already be set and own its window by then.
        /// </summary>
        private static MainViewModel mainviewmodel = MainWindow.mainViewModel;
        private static MainWindow mainWindow = MainWindow.mainViewModel.GetMainWindow();
        /// <summary>
        /// One shared generator drives the edge jitter in GetSurfacePoints, so each drawing of the
        /// concrete gets a different outline.
        /// </summary>
        static Random zufall = new Random();

        /// <summary>
        /// Containers for the scene parts: zeichneBeton fills betonModelVisual3D and zeichneBauteil
        /// fills stahlModelVisual3D.
        /// </summary>
        static ModelVisual3D betonModelVisual3D = new ModelVisual3D();
        static ModelVisual3D schichtModelVisual3D = new ModelVisual3D();
        static ModelVisual3D stahlModelVisual3D = new ModelVisual3D();
        static ModelVisual3D duebelModelVisual3D = new ModelVisual3D();
        /// <summary>
        /// These hold the pose most recently set by a reset method.
        /// </summary>
        private static Point3D myCameraStartPosition;
        private static Vector3D myCameraLookDirection;
        private static Vector3D myCameraUpDirection;
        private static AmbientLight myAmbientLight;

        /// <summary>
        /// Puts a fresh camera at the fixed base pose with no fitting to the content, and sets the
        /// view model's rotation values to match it.
        /// </summary>
        public static void resetteKamera()
        {
            mainWindow.myPCamera = new PerspectiveCamera();
            myCameraStartPosition = new Point3D(0, 700, 1240);
            mainWindow.myPCamera.Position = myCameraStartPosition;
            myCameraLookDirection = new Vector3D(0, -0.6, -1);
            mainWindow.myPCamera.LookDirection = myCameraLookDirection;
            myCameraUpDirection = new Vector3D(0, 1, 1);
            mainWindow.myPCamera.UpDirection = myCameraUpDirection;
            mainWindow.myPCamera.FieldOfView = 40;

            mainWindow.myViewport3D.Camera = mainWindow.myPCamera;

            Transform3DGroup myTransform3DGroup = new Transform3DGroup();
            // The camera's own Transform goes into the group first, so the -30° Y rotation is
            // applied on top of it.
            myTransform3DGroup.Children.Add(mainWindow.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30));
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            mainWindow.myPCamera.Transform = myTransform3DGroup;

            // 150 is the rotation value that matches the -30° turn. resetToLastKamera subtracts
            // 150 and 30 from CameraRotationX, so 150 gives back exactly -30°.
            MainWindow.mainViewModel.CameraRotationX = 150;
            MainWindow.mainViewModel.CameraRotationY = 0;
            VisualTreeHelper.GetDescendantBounds(mainWindow.myViewport3D);
        }

        /// <summary>
        /// Polar to Cartesian X, with the angle in degrees: for example xx(100, 30) = 100·cos 30° ≈
        /// 86.6, and xx(h, 270) ≈ 0.
        /// </summary>
        public static double xx(double strecke, double richtung)
        {
            return strecke * Math.Cos(Math.PI * richtung / 180);
        }
        /// <summary>
        /// Polar to Cartesian Y with the sign flipped, so larger values point down: yy(100, 30) =
        /// -50, and yy(h, 270) = h, which is why the 270° terms below shift a point straight down
        /// by h.
        /// </summary>
        public static double yy(double strecke, double richtung)
        {
            return strecke * -1 * Math.Sin(Math.PI * richtung / 180);
        }

        /// <summary>
        /// Fits the camera to the drawing's extents. It projects the four corners of the bounding
        /// box into a 2D oblique view, picks horizontal and vertical limits from them, then sets a
        /// zoom factor and backs the camera off along its look direction by the projected diagonal
        /// times that zoom.
        /// </summary>
        public static void resetToFitKamera()
        {
            mainWindow.myPCamera = new PerspectiveCamera();

            //Default Camera
            double yH = 700;
            double xP1 = MainWindow.mainViewModel.MinPunktBildLinks;
            double xP2 = MainWindow.mainViewModel.MaxPunktBildRechts;
            double yP1 = MainWindow.mainViewModel.MaxPunktBildOben;
            double yP2 = MainWindow.mainViewModel.MinPunktBildUnten;
            // The projection axes: plan X runs along 30°, plan Y along 150°, and height runs
            // straight down (270°).
            double roty = 30;
            double rotay = 150;
            double roteh = 270;
            // P1 is the left/top corner raised by AbstandE + Dimt, since the negative length moves
            // it up. P2 is the left/bottom corner lowered by the thickness, capped at 700. P3 and
            // P4 are the matching right-side corners.
            Point2D P1 = new Backend.Point2D();
            P1.X = xx(MainWindow.mainViewModel.MinPunktBildLinks, roty) + xx(MainWindow.mainViewModel.MaxPunktBildOben, rotay) + xx((MainWindow.mainViewModel.InputViewModel.AbstandEText + MainWindow.mainViewModel.InputViewModel.DimtText) * -1, roteh);
            P1.Y = yy(MainWindow.mainViewModel.MaxPunktBildOben, rotay) + yy(MainWindow.mainViewModel.MinPunktBildLinks, roty) + yy((MainWindow.mainViewModel.InputViewModel.AbstandEText + MainWindow.mainViewModel.InputViewModel.DimtText) * -1, roteh);
            Point2D P2 = new Backend.Point2D();
            P2.X = xx(MainWindow.mainViewModel.MinPunktBildLinks, roty) + xx(MainWindow.mainViewModel.MinPunktBildUnten, rotay) + xx(Math.Min(MainWindow.mainViewModel.InputViewModel.DickehText, 700), roteh);
            P2.Y = yy(MainWindow.mainViewModel.MinPunktBildUnten, rotay) + yy(MainWindow.mainViewModel.MinPunktBildLinks, roty) + yy(Math.Min(MainWindow.mainViewModel.InputViewModel.DickehText, 700), roteh);
            Point2D P3 = new Point2D();
            P3.X = xx(MainWindow.mainViewModel.MaxPunktBildRechts, roty) + xx(MainWindow.mainViewModel.MaxPunktBildOben, rotay) + xx((MainWindow.mainViewModel.InputViewModel.AbstandEText + MainWindow.mainViewModel.InputViewModel.DimtText) * -1, roteh);
            P3.Y = yy(MainWindow.mainViewModel.MaxPunktBildOben, rotay) + yy(MainWindow.mainViewModel.MaxPunktBildRechts, roty) + yy((MainWindow.mainViewModel.InputViewModel.AbstandEText + MainWindow.mainViewModel.InputViewModel.DimtText) * -1, roteh);
            Point2D P4 = new Backend.Point2D();
            P4.X = xx(MainWindow.mainViewModel.MaxPunktBildRechts, roty) + xx(MainWindow.mainViewModel.MinPunktBildUnten, rotay) + xx(Math.Min(MainWindow.mainViewModel.InputViewModel.DickehText, 700), roteh);
            P4.Y = yy(MainWindow.mainViewModel.MinPunktBildUnten, rotay) + yy(MainWindow.mainViewModel.MaxPunktBildRechts, roty) + yy(Math.Min(MainWindow.mainViewModel.InputViewModel.DickehText, 700), roteh);

            double zoom = 0.5;
            double apz = 1;
            // If the left corner reaches farther from the centre than the right one, the left
            // limit may be pulled in to 60% when P1 lies below the axis. Otherwise the right limit
            // may be pulled in to 92% when P4 lies below it.
            if (Math.Abs(P1.X) > P4.X)
            {
                if (P1.Y > 0)
                {
                    xP1 = P1.X;
                }
                else
                {
                    xP1 = P1.X * 0.6;
                }
                xP2 = P4.X;
                // Both branches use the same zoom rule: 0.8 when the lower-left corner sits
                // farther down than the upper-right corner sits up, otherwise 0.5.
                if (P2.Y > Math.Abs(P3.Y))
                {
                    zoom = 0.8;
                } else
                {
                    zoom = 0.5;
                }
            } else
            {
                xP1 = P1.X;
                if (P4.Y > 0)
                {
                    xP2 = P4.X * 0.92;
                }
                else
                {
                    xP2 = P4.X;
                }
                if (P2.Y > Math.Abs(P3.Y))
                {
                    zoom = 0.8;
                } else
                {
                    zoom = 0.5;
                }
            }
            // anzahlMarkungenY counts how many of the four sides reach beyond ±400 (0–4).
            // anzahlMarkungenX counts how many total spans exceed 2000 (0–2). Example: left -500,
            // right 300, top 450, bottom -100 gives Y = 2 and X = 0.
            int anzahlMarkungenX = 0;
            int anzahlMarkungenY = 0;
            if (MainWindow.mainViewModel.MinPunktBildLinks < -400)
                anzahlMarkungenY += 1;
            if (MainWindow.mainViewModel.MaxPunktBildRechts > 400)
                anzahlMarkungenY += 1;
            if (MainWindow.mainViewModel.MaxPunktBildOben > 400)
                anzahlMarkungenY += 1;
            if (MainWindow.mainViewModel.MinPunktBildUnten < -400)
                anzahlMarkungenY += 1;
            if (Math.Abs(MainWindow.mainViewModel.MinPunktBildLinks) + MainWindow.mainViewModel.MaxPunktBildRechts > 2000)
                anzahlMarkungenX += 1;
            if (Math.Abs(MainWindow.mainViewModel.MinPunktBildUnten) + MainWindow.mainViewModel.MaxPunktBildOben > 2000)
                anzahlMarkungenX += 1;
            // These counts override the earlier zoom. Any span over 2000 gives 1; more than two
            // far sides gives 0.8. With one or two far sides, the zoom from the corner rule stays.
            if (anzahlMarkungenX > 0)
                zoom = 1;
            else if (anzahlMarkungenY > 2)
                zoom = 0.8;
            else if (anzahlMarkungenY == 0)
            {
                // For a compact drawing with no far sides, the thickness is capped at 700 and
                // added to the two distances. A sum of 280 or less zooms in to 0.35 and raises the
                // base height to 800. Otherwise apz moves the camera forward by half that sum.
                // Example: 50 + 100 + 300 = 450 gives apz = -225 and camz = 1015.
                if (Math.Min(MainWindow.mainViewModel.InputViewModel.DickehText,700) + MainWindow.mainViewModel.InputViewModel.AbstandEText + MainWindow.mainViewModel.InputViewModel.DimtText <= 280)
                {
                    zoom = 0.35;
                    yH = 800;
                } else
                    apz = (MainWindow.mainViewModel.InputViewModel.AbstandEText * -1 - MainWindow.mainViewModel.InputViewModel.DimtText - Math.Min(MainWindow.mainViewModel.InputViewModel.DickehText, 700)) / 2;

            }


            yP1 = P3.Y;
            yP2 = P2.Y;
            // If the bottom corner sits farther from the axis than the top one, the lower limit is
            // pulled in to 92%.
            if (Math.Abs(P3.Y) < P2.Y)
            {
                yP2 = P2.Y * 0.92;
            }

            double offsetX = 0;
            // While printing, the view is shifted 50 units along X.
            if (MainWindow.mainViewModel.DruckvorgangAktiv)
                offsetX = 50;
                
            double camx = (xP1 + xP2) / 2 + offsetX;
            // Y values from yy point down, so the mean of the vertical limits is subtracted from
            // the base height to centre the view.
            double camy = yH - (yP1 + yP2) / 2;
            double camz = 1240 + apz;

            double camdirx = 0;
            double camdiry = -0.6;
            double camdirz = -1;

            // The diagonal spans horizontally from P1 to P4 and vertically from P3 to P2. It sets
            // how far the camera backs away.
            double bildDiagonale = Math.Sqrt(Math.Pow((P1.X - P4.X), 2) + Math.Pow(P3.Y - P2.Y, 2));

            //perfekter Kamera-Start
            mainWindow.myPCamera.Position = new Point3D(camx, camy, camz); //Default Camera
            myCameraLookDirection = new Vector3D(camdirx, camdiry, camdirz);
            mainWindow.myPCamera.LookDirection = myCameraLookDirection;
            // The look vector is not normalised (length ≈ 1.166). Example: diagonal 1000 and zoom
            // 0.5 move the camera up by 300 and back by 500 in Z.
            mainWindow.myPCamera.Position -= myCameraLookDirection * bildDiagonale * zoom;
            myCameraUpDirection = new Vector3D(0, 1, 1);
            mainWindow.myPCamera.UpDirection = myCameraUpDirection;
            mainWindow.myPCamera.FieldOfView = 40;

            mainWindow.myViewport3D.Camera = mainWindow.myPCamera;

            Transform3DGroup myTransform3DGroup = new Transform3DGroup();
            myTransform3DGroup.Children.Add(mainWindow.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30));
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            mainWindow.myPCamera.Transform = myTransform3DGroup;
            MainWindow.mainViewModel.CameraRotationX = 150;
            MainWindow.mainViewModel.CameraRotationY = 0;
        }

        /// <summary>
        /// Starts from the base pose shifted to X = 40, then scales the camera height and distance
        /// by how much the viewport's rendered bounds exceed 830 × 690.
        /// </summary>
        public static void resetToFitKamera_Orig()
        {
            mainWindow.myPCamera = new PerspectiveCamera();
            myCameraStartPosition = new Point3D(40, 700, 1240);
            mainWindow.myPCamera.Position = myCameraStartPosition;
            myCameraLookDirection = new Vector3D(0, -0.6, -1);
            mainWindow.myPCamera.LookDirection = myCameraLookDirection;
            myCameraUpDirection = new Vector3D(0, 1, 1);
            mainWindow.myPCamera.UpDirection = myCameraUpDirection;
            mainWindow.myPCamera.FieldOfView = 40;

            mainWindow.myViewport3D.Camera = mainWindow.myPCamera;

            double minY = 690;
            double maxY = 830;

            Transform3DGroup myTransform3DGroup = new Transform3DGroup();
            myTransform3DGroup.Children.Add(mainWindow.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30));
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            mainWindow.myPCamera.Transform = myTransform3DGroup;
            MainWindow.mainViewModel.CameraRotationX = 150;
            MainWindow.mainViewModel.CameraRotationY = 0;

            var descendantBounds = VisualTreeHelper.GetDescendantBounds(mainWindow.myViewport3D);
            double ratioX = descendantBounds.Width / maxY;
            double ratioY = descendantBounds.Height / minY;
            // When AnsLastenChecked is false, 200 is added to both bounds before the ratios are
            // taken.
            if (!MainWindow.mainViewModel.AnsLastenChecked)
            {
                ratioX = (descendantBounds.Width + 200) / maxY;
                ratioY = (descendantBounds.Height + 200) / minY;
            }
            double ratio = Math.Max(ratioX, ratioY);
            // Ratios below 1 are inverted, so the height grows either way. Example: bounds 1000 ×
            // 500 give ratio ≈ 1.205, so Y ≈ 843 and Z ≈ 1494. A ratio of 0.5 would give Y = 1400
            // and Z = 620.
            double canvasY = 700 * (ratio > 1 ? ratio : 1 / ratio);
            double canvasZ = 1240 * ratio;


            myCameraStartPosition = new Point3D(40, canvasY, canvasZ);
            mainWindow.myPCamera.Position = myCameraStartPosition;
            mainWindow.myViewport3D.Camera = mainWindow.myPCamera;
        }

        /// <summary>
        /// Rebuilds the camera from the stored position, directions and field of view. The Y
        /// rotation comes from the view model's current CameraRotationX, not a fixed -30°, so a
        /// value of 150 turns back into -30°.
        /// </summary>
        public static void resetToLastKamera(Point3D startPos, Vector3D lookDir, Vector3D upDir, double viewField)
        {
            var c = Matrix3D.Identity;
            mainWindow.myPCamera = new PerspectiveCamera();
            mainWindow.myPCamera.Position = startPos;
            mainWindow.myPCamera.LookDirection = lookDir;
            mainWindow.myPCamera.UpDirection = upDir;
            mainWindow.myPCamera.FieldOfView = viewField;

            mainWindow.myViewport3D.Camera = mainWindow.myPCamera;

            Transform3DGroup myTransform3DGroup = new Transform3DGroup();
            myTransform3DGroup.Children.Add(mainWindow.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), (MainWindow.mainViewModel.CameraRotationX - 150 - 30)));
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            mainWindow.myPCamera.Transform = myTransform3DGroup;
        }

        /// <summary>
        /// Runs the same ratio-based fit as resetToFitKamera_Orig, starting at X = 0. It then
        /// measures the bounds a second time and shifts the camera sideways and down when the
        /// drawing still overflows its frame.
        /// </summary>
        public static void resetToFitKamera_Copy()
        {
            double maxY = 830;
            mainWindow.myPCamera = new PerspectiveCamera();
            myCameraStartPosition = new Point3D(0, 700, 1240);
            mainWindow.myPCamera.Position = myCameraStartPosition;
            myCameraLookDirection = new Vector3D(0, -0.6, -1);
            mainWindow.myPCamera.LookDirection = myCameraLookDirection;
            myCameraUpDirection = new Vector3D(0, 1, 1);
            mainWindow.myPCamera.UpDirection = myCameraUpDirection;
            mainWindow.myPCamera.FieldOfView = 40;

            mainWindow.myViewport3D.Camera = mainWindow.myPCamera;

            Transform3DGroup myTransform3DGroup = new Transform3DGroup();
            myTransform3DGroup.Children.Add(mainWindow.myPCamera.Transform);
            RotateTransform3D myRotateTransform3D = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), -30));
            myTransform3DGroup.Children.Add(myRotateTransform3D);
            mainWindow.myPCamera.Transform = myTransform3DGroup;
            MainWindow.mainViewModel.CameraRotationX = 150;
            MainWindow.mainViewModel.CameraRotationY = 0;

            var descendantBounds = VisualTreeHelper.GetDescendantBounds(mainWindow.myViewport3D);
            double ratioX = descendantBounds.Width / maxY;
            double ratioY = descendantBounds.Height / 690;
            if (!MainWindow.mainViewModel.AnsLastenChecked)
            {
                ratioX = (descendantBounds.Width + 200) / maxY;
                ratioY = (descendantBounds.Height + 200) / 690;
            }
            double ratio = Math.Max(ratioX, ratioY);
            double canvasY = 700 * (ratio > 1 ? ratio : 1 / ratio);
            double canvasZ = 1240 * ratio;


            myCameraStartPosition = new Point3D(0, canvasY, canvasZ);
            mainWindow.myPCamera.Position = myCameraStartPosition;
            mainWindow.myViewport3D.Camera = mainWindow.myPCamera;

            // The bounds are read again after the first move. If the right edge overflows 830, the
            // camera moves right by 1.5 times the overflow. Otherwise, if the left edge is
            // negative, it moves left by 1.5 times that amount.
            descendantBounds = VisualTreeHelper.GetDescendantBounds(mainWindow.myViewport3D);
            double ll = descendantBounds.Left;
            double lr = maxY - descendantBounds.Right;
            double xpos = 0;
            if (lr < 0)
            {
                xpos = lr * -1 * 1.5;
            } else if (ll < 0)
            {
                xpos = ll * 1.5;
            }


            // ratioT is (100 + Top) / 100 and goes negative only when Top < -100. ratioB goes
            // negative only when Bottom > 600. Example: Top -150 gives -0.5, so a canvasY of 800
            // drops to 400.
            double ratioT = (-100 - descendantBounds.Top) / -100;
            double ratioB = (600 - descendantBounds.Bottom) / 600;
            ratio = Math.Min(ratioT, ratioB);
            if (ratio < 0)
            {
                canvasY += canvasY * ratio;
            }


            myCameraStartPosition = new Point3D(xpos, canvasY, canvasZ);
            mainWindow.myPCamera.Position = myCameraStartPosition;
            mainWindow.myViewport3D.Camera = mainWindow.myPCamera;
        }

        public static void zeichne()
        {
        }

        /// <summary>
        /// Extrudes a footprint polygon taken from the X/Z of eckPoints into a prism. It runs from
        /// yhoeheStart up to yhoeheStart + yhoeheEnd, so yhoeheEnd acts as a height. Each side face
        /// and both caps are added to stahlModelVisual3D. The returned Model3DGroup is new and is
        /// not filled here.
        /// </summary>
        private static Model3DGroup zeichneBauteil(ref List<Point3D> eckPoints, double yhoeheStart, double yhoeheEnd, string textureBild)
        {
            Model3DGroup myModel3DGroup = new Model3DGroup();

            List<Point3D> oben = new List<Point3D>();
            List<Point3D> unten = new List<Point3D>();

            // Each cap list starts with a point on the Y axis at X = Z = 0, then the corners, then
            // the first corner again. With an empty eckPoints, each cap holds only that one point
            // and no sides are drawn.
            oben.Add(new Point3D(0, yhoeheEnd + yhoeheStart, 0));
            unten.Add(new Point3D(0, yhoeheStart, 0));
            for (int i = 0; i < eckPoints.Count; i++)
            {
                oben.Add(new Point3D(eckPoints[i].X, yhoeheEnd + yhoeheStart, eckPoints[i].Z));
                unten.Add(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Z));

                // For the last corner, the side face wraps back to corner 0, which closes the
                // prism.
                if (i == eckPoints.Count - 1)
                {
                    oben.Add(new Point3D(eckPoints[0].X, yhoeheEnd + yhoeheStart, eckPoints[0].Z));
                    unten.Add(new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Z));
                    Square3D square = new Square3D(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Z), 
                        new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Z),
                        new Point3D(eckPoints[0].X, yhoeheEnd + yhoeheStart, eckPoints[0].Z),
                        new Point3D(eckPoints[i].X, yhoeheEnd + yhoeheStart, eckPoints[i].Z), textureBild, "unbenannt");
                    stahlModelVisual3D.Children.Add(square);
                }
                else
                {
                    Square3D square = new Square3D(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Z),
                        new Point3D(eckPoints[i + 1].X, yhoeheStart, eckPoints[i + 1].Z),
                        new Point3D(eckPoints[i + 1].X, yhoeheEnd + yhoeheStart, eckPoints[i + 1].Z),
                        new Point3D(eckPoints[i].X, yhoeheEnd + yhoeheStart, eckPoints[i].Z), textureBild, "unbenannt");
                    stahlModelVisual3D.Children.Add(square);
                }
            }

            Polygon3D polyOben = new Polygon3D(ref oben, textureBild, "unbenannt");
            stahlModelVisual3D.Children.Add(polyOben);
            Polygon3D polyUnten = new Polygon3D(ref unten, textureBild, "unbenannt");
            stahlModelVisual3D.Children.Add(polyUnten);
            return myModel3DGroup;
        }



        /// <summary>
        /// Draws a 1000 × 800 concrete block whose top sits at y = 0 and which reaches down by 200,
        /// or by the thickness if that is smaller. Its four edges are jagged, built from
        /// GetSurfacePoints, and it gets side faces, top and bottom polygons, gray outlines and a
        /// small black triangle near each edge. The result is added to the viewport.
        /// </summary>
        private static void zeichneBeton()
        {
            #region Basisvariablen
            double xBreit = 1000;
            double yTief = 800;
            double zHoch = 200;
            if (MainWindow.mainViewModel.InputViewModel.DickehText < 200)
                zHoch = MainWindow.mainViewModel.InputViewModel.DickehText;
            string strimage = "Images/betonLaborTransparent.png";
            // Segment counts per edge: 16 for links, 20 for vorn, 20 for rechts and 0 for hinten.
            // The calls below pass minHinten to the right edge and minRechts to the back edge, so
            // the right edge comes out as a single straight segment.
            int minLinks = (int)Math.Round(yTief * 0.02); //Minimum bei 2%
            int minHinten = 0;
            int minRechts = (int)Math.Round(xBreit * 0.02);
            int minVorn = (int)Math.Round(xBreit * 0.02);
            #endregion

            #region Start Grundkörper
            #region Vorbereitungen
            Model3DGroup myModelGroup = new Model3DGroup();
            // A white ambient light is the only content of the group set on betonModelVisual3D.
            // The faces are added as child visuals.
            myAmbientLight = new AmbientLight();
            myAmbientLight.Color = System.Windows.Media.Colors.White;

            myModelGroup.Children.Add(myAmbientLight);
            List<Point3D> allePointsOben = new List<Point3D>();
            List<Point3D> allePointsUnten = new List<Point3D>();
            List<Point3D> allePointsLinks = new List<Point3D>();
            List<Point3D> allePointsHinten = new List<Point3D>();
            List<Point3D> allePointsRechts = new List<Point3D>();
            List<Point3D> allePointsVorn = new List<Point3D>();
            #endregion

            // The edges run counter-clockwise seen from above: front from (-500, 400) to (500,
            // 400), then right, back and left. Each end point is the next edge's start.
            Point3D[,] vorn = GetSurfacePoints(new Point3D(-xBreit/2, 0, yTief/2), new Point3D(xBreit / 2, 0, yTief /2), minVorn, zHoch);
            Point3D[,] rechts = GetSurfacePoints(new Point3D(xBreit/2, 0, yTief/2), new Point3D(xBreit/2, 0, -yTief/2), minHinten, zHoch);
            Point3D[,] hinten = GetSurfacePoints(new Point3D(xBreit/2, 0, -yTief/2), new Point3D(-xBreit/2, 0, -yTief/2), minRechts, zHoch);
            Point3D[,] links = GetSurfacePoints(new Point3D(-xBreit/2, 0, -yTief/2), new Point3D(-xBreit/2, 0, yTief/2), minLinks, zHoch);

            // Both caps start at the centre, take each segment's start point in edge order, and
            // end on the front-left corner again so the outline closes. The bottom cap repeats the
            // top points at y = -zHoch.
            allePointsOben.Add(new Point3D(0, 0, 0));
            allePointsUnten.Add(new Point3D(0, -zHoch, 0));
            for (int i = 0; i < vorn.GetLength(0); i++)
            {
                allePointsOben.Add(vorn[i, 3]);
                allePointsUnten.Add(new Point3D(vorn[i, 3].X, -zHoch, vorn[i, 3].Z));
                // Each segment adds its top start and top end, so the gray outline follows the
                // jagged top edge.
                allePointsVorn.Add(vorn[i, 3]);
                allePointsVorn.Add(vorn[i, 2]);
            }

            for (int i = 0; i < rechts.GetLength(0); i++)
            {
                allePointsOben.Add(rechts[i, 3]);
                allePointsUnten.Add(new Point3D(rechts[i, 3].X, -zHoch, rechts[i, 3].Z));
                allePointsRechts.Add(rechts[i, 3]);
                allePointsRechts.Add(rechts[i, 2]);
            }
            for (int i = 0; i < hinten.GetLength(0); i++)
            {
                allePointsOben.Add(hinten[i, 3]);
                allePointsUnten.Add(new Point3D(hinten[i, 3].X, -zHoch, hinten[i, 3].Z));
                allePointsHinten.Add(hinten[i, 3]);
                allePointsHinten.Add(hinten[i, 2]);
            }

            for (int i = 0; i < links.GetLength(0); i++)
            {
                allePointsOben.Add(links[i, 3]);
                allePointsUnten.Add(new Point3D(links[i, 3].X, -zHoch, links[i, 3].Z));
                allePointsLinks.Add(links[i, 3]);
                allePointsLinks.Add(links[i, 2]);
            }
            allePointsOben.Add(new Point3D(-xBreit / 2, 0, yTief / 2));
            allePointsUnten.Add(new Point3D(-xBreit / 2, -zHoch, yTief / 2));

            // Loop bounds are inclusive because GetSurfacePoints returns count + 1 segments per
            // edge.
            for (int i = 0; i <= minVorn; i++)
            {
                Square3D square = new Square3D(vorn[i, 0], vorn[i, 1], vorn[i, 2], vorn[i, 3], strimage, "unbenannt");
                betonModelVisual3D.Children.Add(square);
            }
            // The markers sit at y = 1, just above the top face. Their apex lies 10 units inside
            // the edge and their base 25 units inside, so they point outward. Example: the front
            // edge has z = 400, so the apex is at 390 and the base at 375.
            Triangle3D tri = new Triangle3D(new Point3D(0, 1, vorn[0, 0].Z - 10), new Point3D(-15, 1, vorn[0, 0].Z - 25), new Point3D(15,1, vorn[0,0].Z - 25), Colors.Black, "vorneD");
            betonModelVisual3D.Children.Add(tri);

            for (int i = 0; i <= minHinten; i++)
            {
                Square3D square = new Square3D(rechts[i, 0], rechts[i, 1], rechts[i, 2], rechts[i, 3], strimage, "unbenannt");
                betonModelVisual3D.Children.Add(square);
            }
            Triangle3D tri2 = new Triangle3D(new Point3D(rechts[0, 0].X - 10, 1, 0), new Point3D(rechts[0, 0].X - 25, 1, 15), new Point3D(rechts[0, 0].X - 25, 1, -15), Colors.Black, "rechtsD");
            betonModelVisual3D.Children.Add(tri2);

            for (int i = 0; i <= minRechts; i++)
            {
                Square3D square = new Square3D(hinten[i, 0], hinten[i, 1], hinten[i, 2], hinten[i, 3], strimage, "unbenannt");
                betonModelVisual3D.Children.Add(square);
            }
            Triangle3D tri3 = new Triangle3D(new Point3D(0, 1, hinten[0, 0].Z + 10), new Point3D(15, 1, hinten[0, 0].Z + 25), new Point3D(-15,  1, hinten[0, 0].Z + 25), Colors.Black, "hintenD");
            betonModelVisual3D.Children.Add(tri3);
            
            for (int i = 0; i <= minLinks; i++)
            {
                Square3D square = new Square3D(links[i, 0], links[i, 1], links[i, 2], links[i, 3], strimage, "unbenannt");
                betonModelVisual3D.Children.Add(square);
            }
            Triangle3D tri4 = new Triangle3D(new Point3D(links[0, 0].X + 10, 1 , 0), new Point3D(links[0, 0].X + 25, 1, -15), new Point3D(links[0, 0].X + 25, 1, 15), Colors.Black, "linksD");
            betonModelVisual3D.Children.Add(tri4);

            
            
            Polygon3D polyOben = new Polygon3D(ref allePointsOben, strimage, "unbenannt");
            betonModelVisual3D.Children.Add(polyOben);
            Polygon3D polyUnten = new Polygon3D(ref allePointsUnten, strimage, "unbenannt");
            betonModelVisual3D.Children.Add(polyUnten);
            Linie3D polyLinks = new Linie3D(ref allePointsLinks, 4, Colors.Gray, 0, "left", "xz");
            betonModelVisual3D.Children.Add(polyLinks);
            Linie3D polyVorn = new Linie3D(ref allePointsVorn, 4, Colors.Gray, 0, "front", "xz");
            betonModelVisual3D.Children.Add(polyVorn);
            Linie3D polyHinten = new Linie3D(ref allePointsHinten, 4, Colors.Gray, 0, "back", "xz");
            betonModelVisual3D.Children.Add(polyHinten);
            Linie3D polyRechts = new Linie3D(ref allePointsRechts, 4, Colors.Gray, 0, "right", "xz");
            betonModelVisual3D.Children.Add(polyRechts);


            #endregion
            betonModelVisual3D.Content = myModelGroup;
            mainWindow.myViewport3D.Children.Add(betonModelVisual3D);
            return;
        }

        /// <summary>
        /// Returns sectorAnzahl points evenly spaced on a circle in the XZ plane at y = 0. It
        /// starts at (0, 0, r) and steps by -360/sectorAnzahl degrees. Example: diameter 10 and 4
        /// sectors give about (0,0,5), (-5,0,0), (0,0,-5), (5,0,0). A count of 0 returns an empty
        /// list.
        /// </summary>
        private static List<Point3D> createCircle (double durchmesser, double sectorAnzahl)
        {
            List<Point3D> eckPointsOberseite = new List<Point3D>();
            double winkel = -360 / sectorAnzahl;
            double z, x;
            double radius = durchmesser / 2;
            for (int i = 0; i < sectorAnzahl; i++)
            {
                z = radius * Math.Cos((Math.PI / 180) * winkel * i);
                x = radius * Math.Sin((Math.PI / 180) * winkel * i);
                eckPointsOberseite.Add(new Point3D(x, 0, z));
            }
            return eckPointsOberseite;
        }

        /// <summary>
        /// Splits a straight edge from start to end into anzahl + 1 segment faces of height hoehe.
        /// Row i holds bottom start [0], bottom end [1], top end [2] and top start [3]. Each row
        /// starts where the previous one ended, so the jagged edge stays continuous.
        /// </summary>
        private static Point3D[,] GetSurfacePoints(Point3D start, Point3D end, int anzahl, double hoehe)
        {
            double dist_x = Math.Abs(end.X - start.X);
            double dist_z = Math.Abs(end.Z - start.Z);
            double x = start.X;
            double z = start.Z;
            int step = 0;
            int vorzeichen = 1;
            int verschub;
            // verschub is the nominal segment length. Example: a 1000-long edge with anzahl 20
            // gives 50.
            if (anzahl == 0)
                verschub = 0;
            else
                verschub = (int)Math.Round(Math.Max(dist_x / anzahl, dist_z / anzahl));


            Point3D[,] surface = new Point3D[anzahl + 1, 4];
            for (int i = 0; i <= anzahl; i++)
            {
                // Random.Next(5, 10) returns 5–9, so the perpendicular offset is 5 to 9 units. Its
                // sign flips after every row, which makes the edge zigzag.
                double minWinkel = zufall.Next(5 , 10) * vorzeichen;
                surface[i, 0] = new Point3D(x, -hoehe, z);
                surface[i, 3] = new Point3D(x, 0, z);
                if (dist_x > 0)
                {
                    z = start.Z + minWinkel;
                    // The advance along the edge is random up to verschub + step. step is the lag
                    // behind the nominal position (i + 1) · verschub, so a short step widens the
                    // next range and the points catch up. Example: from x = -500, an advance of 30
                    // gives x = -470 and step = 50 - 500 + 470 = 20, so the next range is 0–69.
                    if (x <= end.X)
                    {
                        double ztemp = zufall.Next(0, verschub + step);
                        x += ztemp;
                        step = (int)Math.Round((i + 1) * verschub + start.X - x);
                    }
                    else
                    {
                        double ztemp = zufall.Next(-verschub + step, 0);
                        x += ztemp;
                        step = (int)Math.Round((i + 1) * -verschub + start.X - x);
                    }
                    vorzeichen *= -1;
                }
                // The Z-axis case mirrors the X case, with the offset applied to X. With anzahl 0,
                // verschub is 0 and Next(0, 0) returns 0, so the single row only gets an offset,
                // which the final assignment overwrites.
                if (dist_z > 0)
                {
                    x = start.X + minWinkel;
                    if (z <= end.Z)
                    {
                        double ztemp = zufall.Next(0, verschub + step);
                        z += ztemp;
                        step = (int)Math.Round((i + 1) * verschub + start.Z - z);
                    }
                    else
                    {
                        double ztemp = zufall.Next(-verschub + step, 0);
                        z += ztemp;
                        step = (int)Math.Round((i + 1) * -verschub + start.Z - z);
                    }
                    vorzeichen *= -1;
                }
                surface[i, 1] = new Point3D(x, -hoehe, z);
                surface[i, 2] = new Point3D(x, 0, z);

            }
            // The last segment is forced to end exactly at end, so random drift never leaves a gap
            // at the corner where the next edge starts.
            surface[anzahl, 1] = new Point3D(end.X, -hoehe, end.Z);
            surface[anzahl, 2] = new Point3D(end.X, 0, end.Z);
            return surface;
        }
    }
}
