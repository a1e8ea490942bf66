/*
 * Turns the concrete corner points into WPF shapes for a canvas. getRect takes the bounding box of
 * the corners and places a Rectangle with Canvas.SetLeft and SetTop relative to mitte. The four
 * strip methods each work out one strip's bounds in mm and hand them to getRand, which maps them
 * around the centre (cx / 2, cy / 2). The rectangle and the strips line up only when mitte is that
 * same point.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace AnchorDesign.Backend.Editoren.Editor2D
{
    /*
     * The concrete in the 2D editor, from the corners of BetonRaender.getPoints (mm, y upwards):
     * the concrete face as a rectangle, and a narrow strip outside each of its four edges
     * (getBetonRaender the left one). A point (x, y) lies on the canvas at
     * (cx / 2 + x * scale, cy / 2 - y * scale).
     */
    public static class Beton2D
    {
        // width of an edge strip in mm
        private const double Randbreite = 10;

        public static Rectangle getRect(List<Point2D> points, Color fillColor, Color strokeColor, double opacity, Point mitte, double scale)
        {
            // Min and Max make the order of the corners irrelevant. An empty list throws
            // InvalidOperationException here.
            double links = points.Min(p => p.X);
            double rechts = points.Max(p => p.X);
            double unten = points.Min(p => p.Y);
            double oben = points.Max(p => p.Y);
            Rectangle rect = new Rectangle();
            // Corners from x -200 to 300 at scale 0.5 give a width of 250.
            rect.Width = (rechts - links) * scale;
            rect.Height = (oben - unten) * scale;
            rect.Fill = new SolidColorBrush(fillColor);
            rect.Stroke = new SolidColorBrush(strokeColor);
            rect.Opacity = opacity;
            Canvas.SetLeft(rect, mitte.X + links * scale);
            // Canvas y grows downwards, so the top edge subtracts oben: mitte.Y 400, oben 150 and
            // scale 0.5 give 325.
            Canvas.SetTop(rect, mitte.Y - oben * scale);
            return rect;
        }

        public static Polygon getBetonRaender(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity)
        {
            double links = points.Min(p => p.X);
            // The left and right strips reach Randbreite past the top and bottom edges, so they
            // cover the corners. The top and bottom strips span only the width of the face.
            return getRand(links - Randbreite, links, points.Min(p => p.Y) - Randbreite, points.Max(p => p.Y) + Randbreite, lineColor, fillColor, cx, cy, scale, opacity);
        }

        public static Polygon getBetonRaenderOben(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity)
        {
            double oben = points.Max(p => p.Y);
            return getRand(points.Min(p => p.X), points.Max(p => p.X), oben, oben + Randbreite, lineColor, fillColor, cx, cy, scale, opacity);
        }

        public static Polygon getBetonRaenderUnten(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity)
        {
            double unten = points.Min(p => p.Y);
            return getRand(points.Min(p => p.X), points.Max(p => p.X), unten - Randbreite, unten, lineColor, fillColor, cx, cy, scale, opacity);
        }

        public static Polygon getBetonRaenderRechts(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity)
        {
            double rechts = points.Max(p => p.X);
            return getRand(rechts, rechts + Randbreite, points.Min(p => p.Y) - Randbreite, points.Max(p => p.Y) + Randbreite, lineColor, fillColor, cx, cy, scale, opacity);
        }

        private static Polygon getRand(double links, double rechts, double unten, double oben, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity)
        {
            Polygon polygon = new Polygon();
            polygon.Stroke = new SolidColorBrush(lineColor);
            polygon.StrokeThickness = 1;
            polygon.Fill = new SolidColorBrush(fillColor);
            polygon.Opacity = opacity;
            // The corners run bottom-left, bottom-right, top-right, top-left with y flipped for
            // the screen: links -200, unten -150, scale 2, cx 800 and cy 600 give the first point
            // (0, 600).
            polygon.Points.Add(new Point(cx / 2 + links * scale, cy / 2 - unten * scale));
            polygon.Points.Add(new Point(cx / 2 + rechts * scale, cy / 2 - unten * scale));
            polygon.Points.Add(new Point(cx / 2 + rechts * scale, cy / 2 - oben * scale));
            polygon.Points.Add(new Point(cx / 2 + links * scale, cy / 2 - oben * scale));
            return polygon;
        }
    }
}
