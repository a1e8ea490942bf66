using System.Collections.Generic;
using System.Linq;
using AnchorDesign.Backend;
using AnchorDesign.Utils;
using Xunit;

namespace AnchorDesign.Tests
{
    public class GeometryTests
    {
        // The 2D editor and the drawing place the plate by the smallest corner coordinates.
        [Fact]
        public void SmallestCornerCoordinatesOfAPlate()
        {
            var ecken = new List<Point2D> { new Point2D(100, -50), new Point2D(-120, 80), new Point2D(30, -90) };

            Assert.Equal(-120, Point2DUtils.getSmallestX(ecken));
            Assert.Equal(-90, Point2DUtils.getSmallestY(ecken));
            Assert.Equal(0, Point2DUtils.getSmallestX(new List<Point2D>()));
        }

        // As Bemessung.MakeVoronoiGraph calls it: the anchors' positions and the box of the concrete cone around one anchor.
        // The cone area is split where the bisector to the neighbour cuts the box.
        [Fact]
        public void VoronoiEdgeBetweenTwoAnchorsIsTheirBisectorCutToTheBox()
        {
            List<GraphEdge> kanten = new Voronoi(0.1).generateVoronoi(new double[] { 0, 200 }, new double[] { 0, 0 }, -150, 150, -150, 150);

            GraphEdge kante = Assert.Single(kanten);
            Assert.Equal(100, kante.x1, 6);
            Assert.Equal(100, kante.x2, 6);
            Assert.Equal(300, System.Math.Abs(kante.y2 - kante.y1), 6);
        }

        // Four anchors in a square: the cells are the four quadrants, the edges lie on the two middle lines and
        // anchors that only touch at the centre share no edge.
        [Fact]
        public void VoronoiOfFourAnchorsInASquareGivesTheQuadrants()
        {
            List<GraphEdge> kanten = new Voronoi(0.1).generateVoronoi(new double[] { -1, 1, -1, 1 }, new double[] { -1, -1, 1, 1 }, -2, 2, -2, 2);

            Assert.Equal(4, kanten.Count);
            Assert.All(kanten, k => Assert.True((k.x1 == 0 && k.x2 == 0) || (k.y1 == 0 && k.y2 == 0)));
            Assert.Equal(8, kanten.Sum(k => System.Math.Abs(k.x2 - k.x1) + System.Math.Abs(k.y2 - k.y1)), 6);
        }

        // Sites closer together than the given minimum distance count as one anchor.
        [Fact]
        public void VoronoiMergesAnchorsCloserThanTheMinimumDistance()
        {
            Assert.Empty(new Voronoi(0.1).generateVoronoi(new double[] { 0, 0.05 }, new double[] { 0, 0 }, -1, 1, -1, 1));
        }
    }
}
