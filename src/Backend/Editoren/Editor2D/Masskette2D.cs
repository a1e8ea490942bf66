using AnchorDesign.View.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace AnchorDesign.Backend.Editoren.Editor2D
{
    /*
     * The dimension chains of the 2D editor. A Masskette2D is one line (MassketteGeo, from the start
     * to the end point it is given); on creation it also works out, from the editor view model, where
     * the chains lie on the canvas: below the plate the chain of the anchors (x) and, further out, the
     * chain of the plate and the concrete edges; left of the plate the same for y. The point lists
     * are the chain ends, the points where the anchors meet a chain (Schnittpunkte) and the extension
     * lines (Hilfslinien) from plate, concrete edges and anchors to the chains; the editor draws them
     * one by one as MassketteGeo. A canvas point is the zero point plus the plate or hole coordinate,
     * with y of the coordinate list pointing upwards.
     */
    public class Masskette2D : Shape
    {
        // distance of the anchor chain from the plate and of the outer chain from the anchor chain
        private const double Abstand = 50;
        // how far an extension line runs past its chain
        private const double Ueberstand = 5;

        public LineGeometry MassketteGeo;

        public PointCollection Startpoints = new PointCollection();
        public PointCollection Endpoints = new PointCollection();
        public PointCollection HilfslineStart = new PointCollection();
        public PointCollection HilfslineEnde = new PointCollection();
        public PointCollection HilfslineErweitertStart = new PointCollection();
        public PointCollection HilfslineErweitertEnde = new PointCollection();
        public PointCollection BetonLineStart = new PointCollection();
        public PointCollection BetonLineEnde = new PointCollection();
        public PointCollection AnkerHilfsLinieStart = new PointCollection();
        public PointCollection AnkerHilfsLinieEnde = new PointCollection();
        public PointCollection AnkerHilfsLinieErweitertStart = new PointCollection();
        public PointCollection AnkerHilfsLinieErweitertEnde = new PointCollection();
        public PointCollection SchnittpunkteX_Achse = new PointCollection();
        public PointCollection SchnittpunkteY_Achse = new PointCollection();
        public PointCollection StartMassketteX_Achse = new PointCollection();
        public PointCollection EndeMassketteX_Achse = new PointCollection();
        public PointCollection StartMassketteY_Achse = new PointCollection();
        public PointCollection EndeMassketteY_Achse = new PointCollection();
        // the plate's x extent on the plate's lower edge
        public PointCollection AnkerPlattenXAchse = new PointCollection();
        // the plate's y extent: the callers read the upper (index 0) and lower (index 1) edge from X
        public PointCollection AnkerPlattenYAchse = new PointCollection();

        private readonly AnkergruppenEditorViewModel viewModel = MainWindow.mainViewModel.AnkerGruppenEditorViewModel;

        public Masskette2D(double StartLineXCoordinate, double StartLineYCoordinate, double EndLineXCoordinate, double EndLineYCoordinate, double LineThichness, int LineID)
        {
            MassketteGeo = new LineGeometry(new Point(StartLineXCoordinate, StartLineYCoordinate), new Point(EndLineXCoordinate, EndLineYCoordinate));
            StrokeThickness = LineThichness;
            Uid = LineID.ToString();

            double nullX = viewModel.NullPunktX;
            double nullY = viewModel.NullPunktY;
            List<Point2D> ecken = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;
            double links = nullX + ecken.Min(t => t.X);
            double rechts = nullX + ecken.Max(t => t.X);
            double oben = nullY + ecken.Min(t => t.Y);
            double unten = nullY + ecken.Max(t => t.Y);

            // x: anchor chain and outer chain below the plate; y: the same left of the plate
            double ankerX = unten + Abstand;
            double aussenX = ankerX + Abstand;
            double ankerY = links - 2 * Abstand;
            double aussenY = ankerY + Abstand;

            // concrete edges (canvas), where they are finite
            double randLinks = nullX - viewModel.RandAbstandLinks;
            double randRechts = nullX - viewModel.RandAbstandRechts;
            double randOben = nullY - viewModel.RandAbstandOben;
            double randUnten = nullY - viewModel.RandAbstandUnten;
            bool mitLinks = MainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            bool mitRechts = MainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            bool mitOben = MainWindow.mainViewModel.InputViewModel.RandObenChecked;
            bool mitUnten = MainWindow.mainViewModel.InputViewModel.RandUntenChecked;

            StartMassketteX_Achse.Add(new Point(links, ankerX));
            EndeMassketteX_Achse.Add(new Point(rechts, ankerX));
            StartMassketteY_Achse.Add(new Point(ankerY, oben));
            EndeMassketteY_Achse.Add(new Point(ankerY, unten));
            AnkerPlattenXAchse.Add(new Point(links, unten));
            AnkerPlattenXAchse.Add(new Point(rechts, unten));
            AnkerPlattenYAchse.Add(new Point(oben, aussenY));
            AnkerPlattenYAchse.Add(new Point(unten, aussenY));

            // the chains
            Startpoints.Add(new Point(links, ankerX));
            Endpoints.Add(new Point(rechts, ankerX));
            Startpoints.Add(new Point(mitLinks ? randLinks : links, aussenX));
            Endpoints.Add(new Point(mitRechts ? randRechts : rechts, aussenX));
            Startpoints.Add(new Point(ankerY, oben));
            Endpoints.Add(new Point(ankerY, unten));
            Startpoints.Add(new Point(aussenY, mitOben ? randOben : oben));
            Endpoints.Add(new Point(aussenY, mitUnten ? randUnten : unten));

            // extension lines of the plate corners to the outer chains
            addLinie(HilfslineStart, HilfslineEnde, new Point(links, unten), new Point(links, aussenX + Ueberstand));
            addLinie(HilfslineStart, HilfslineEnde, new Point(rechts, unten), new Point(rechts, aussenX + Ueberstand));
            addLinie(HilfslineStart, HilfslineEnde, new Point(links, oben), new Point(ankerY - Ueberstand, oben));
            addLinie(HilfslineStart, HilfslineEnde, new Point(links, unten), new Point(ankerY - Ueberstand, unten));
            for (int i = 0; i < HilfslineStart.Count; i++)
            {
                addLinie(HilfslineErweitertStart, HilfslineErweitertEnde, HilfslineEnde[i], HilfslineStart[i]);
            }

            // extension lines of the finite concrete edges to the outer chains
            if (mitLinks)
                addLinie(BetonLineStart, BetonLineEnde, new Point(randLinks, ankerX), new Point(randLinks, aussenX + Ueberstand));
            if (mitRechts)
                addLinie(BetonLineStart, BetonLineEnde, new Point(randRechts, ankerX), new Point(randRechts, aussenX + Ueberstand));
            if (mitOben)
                addLinie(BetonLineStart, BetonLineEnde, new Point(links, randOben), new Point(ankerY - Ueberstand, randOben));
            if (mitUnten)
                addLinie(BetonLineStart, BetonLineEnde, new Point(links, randUnten), new Point(ankerY - Ueberstand, randUnten));

            // the anchors: where they meet the anchor chains, and their extension lines
            foreach (Coordinates koordinaten in viewModel.Coordinatelist)
            {
                Point anker = new Point(nullX + koordinaten.XCoordinate, nullY - koordinaten.YCoordinate);
                SchnittpunkteX_Achse.Add(new Point(anker.X, ankerX));
                SchnittpunkteY_Achse.Add(new Point(ankerY, anker.Y));
                addLinie(AnkerHilfsLinieStart, AnkerHilfsLinieEnde, anker, new Point(anker.X, ankerX + Ueberstand));
                addLinie(AnkerHilfsLinieStart, AnkerHilfsLinieEnde, anker, new Point(ankerY - Ueberstand, anker.Y));
                addLinie(AnkerHilfsLinieErweitertStart, AnkerHilfsLinieErweitertEnde, new Point(ankerY - Ueberstand, anker.Y), anker);
                addLinie(AnkerHilfsLinieErweitertStart, AnkerHilfsLinieErweitertEnde, new Point(anker.X, ankerX + Ueberstand), anker);
            }
        }

        private static void addLinie(PointCollection start, PointCollection ende, Point von, Point bis)
        {
            start.Add(von);
            ende.Add(bis);
        }

        protected override Geometry DefiningGeometry
        {
            get { return MassketteGeo; }
        }

        public enum ArrowEnds
        {
            None,
            Start,
            End,
            Both
        }

        /*
         * A dimension line inside the chains: a line from (X1, Y1) to (X2, Y2) with an open arrow
         * head at the ends that ArrowEnds names.
         */
        public class ArrowLine : Shape
        {
            public double X1 { get; set; }
            public double Y1 { get; set; }
            public double X2 { get; set; }
            public double Y2 { get; set; }
            public ArrowEnds ArrowEnds { get; set; }
            private const double ArrowLength = 6;
            private const double ArrowAngle = 30;

            protected override Geometry DefiningGeometry
            {
                get
                {
                    Point start = new Point(X1, Y1);
                    Point ende = new Point(X2, Y2);
                    PathGeometry geometry = new PathGeometry();
                    PathFigure linie = new PathFigure();
                    linie.StartPoint = start;
                    linie.Segments.Add(new LineSegment(ende, true));
                    geometry.Figures.Add(linie);
                    if (ArrowEnds == ArrowEnds.Start || ArrowEnds == ArrowEnds.Both)
                    {
                        geometry.Figures.Add(getSpitze(start, ende));
                    }
                    if (ArrowEnds == ArrowEnds.End || ArrowEnds == ArrowEnds.Both)
                    {
                        geometry.Figures.Add(getSpitze(ende, start));
                    }
                    return geometry;
                }
            }

            // the two short strokes of an arrow head at spitze, opening towards richtung
            private PathFigure getSpitze(Point spitze, Point richtung)
            {
                Vector v = richtung - spitze;
                if (v.Length > 0)
                {
                    v.Normalize();
                }
                v *= ArrowLength;
                Matrix drehung = new Matrix();
                drehung.Rotate(ArrowAngle / 2);
                Vector links = drehung.Transform(v);
                drehung.Rotate(-ArrowAngle);
                Vector rechts = drehung.Transform(v);
                PathFigure figur = new PathFigure();
                figur.StartPoint = spitze + links;
                figur.Segments.Add(new LineSegment(spitze, true));
                figur.Segments.Add(new LineSegment(spitze + rechts, true));
                return figur;
            }
        }
    }
}
