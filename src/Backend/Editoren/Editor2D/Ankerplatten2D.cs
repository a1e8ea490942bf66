using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;

namespace AnchorDesign.Backend.Editoren.Editor2D
{
    /*
     * The anchor plate in the 2D editor: its corner points (mm, around the plate origin, y as in the
     * hole coordinates) as a polygon around the canvas middle (cx / 2, cy / 2), multiplied by scale.
     */
    public static class Ankerplatten2D
    {
        public static Polygon getPolygon(List<Point2D> points, Color strokeColor, Color fillColor, double cx, double cy, double scale, double opacity)
        {
            Polygon polygon = new Polygon();
            polygon.Stroke = new SolidColorBrush(strokeColor);
            polygon.StrokeThickness = 1;
            polygon.Fill = new SolidColorBrush(fillColor);
            polygon.Opacity = opacity;
            foreach (Point2D p in points)
            {
                polygon.Points.Add(new System.Windows.Point(cx / 2 + p.X * scale, cy / 2 + p.Y * scale));
            }
            return polygon;
        }
    }
}
