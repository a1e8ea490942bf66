/*
 * Finds the smallest X or the smallest Y coordinate in a list of Point2D values by scanning the
 * points that getPoint returns.
 */
using AnchorDesign.Backend;
using Point = System.Windows.Point;
using Vector = System.Windows.Vector;
using System.Collections.Generic;

namespace AnchorDesign.Utils
{
    public abstract class Point2DUtils
    {

        /// <summary>
        /// Starts from the first point and keeps any smaller X, so points with X values of 4, -3
        /// and 2 give -3. A null or empty list returns 0, which a caller cannot tell apart from a
        /// real minimum of 0.
        /// </summary>
        public static double getSmallestX(List<Point2D> points)
        {
            if (points == null || points.Count == 0)
            {
                return 0;
            }

            double smallestX = points[0].getPoint().X;

            if (points.Count > 1)
            {
                for (int i = 1; i < points.Count; i++)
                {
                    if (points[i].getPoint().X < smallestX)
                    {
                        smallestX = points[i].getPoint().X;
                    }
                }
            }
            return smallestX;
        }

        /// <summary>
        /// Runs the same scan as getSmallestX on the Y coordinate, with the same 0 result for null
        /// or empty input.
        /// </summary>
        public static double getSmallestY(List<Point2D> points)
        {
            if (points == null || points.Count == 0)
            {
                return 0;
            }

            double smallestY = points[0].getPoint().Y;

            if (points.Count > 1)
            {
                for (int i = 1; i < points.Count; i++)
                {
                    if (points[i].getPoint().Y < smallestY)
                    {
                        smallestY = points[i].getPoint().Y;
                    }
                }
            }
            return smallestY;
        }

    }
}
