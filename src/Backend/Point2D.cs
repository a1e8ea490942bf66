/*
 * A point of the plane (x, y) in mm, used for plate corners, concrete outlines and hole positions.
 * It is a class on purpose: lists share instances (a closed outline adds its first point again)
 * and loops move points in place.
 */
namespace AnchorDesign.Backend
{
	public class Point2D
	{
		public double X { get; set; }
		public double Y { get; set; }

		public Point2D()
		{
		}

		public Point2D(double x, double y)
		{
			X = x;
			Y = y;
		}

		public System.Windows.Point getPoint()
		{
			return new System.Windows.Point(X, Y);
		}
	}
}
