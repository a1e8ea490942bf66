using System;
using System.Collections.Generic;

namespace AnchorDesign.Utils
{
    // Voronoi-Diagramm weniger Punkte (Dübel) in einem Rechteck.
    // Die Kante zweier Punkte i und j ist der Teil ihrer Mittelsenkrechten, der im Rechteck liegt und
    // keinem dritten Punkt näher ist als i und j; jede Kante wird einmal geliefert.
    public class Voronoi
    {
        // Punkte mit kleinerem Abstand gelten als ein Punkt, kürzere Kanten entfallen
        private double minDist;

        public Voronoi(double minDist)
        {
            this.minDist = minDist;
        }

        public List<GraphEdge> generateVoronoi(double[] xValues, double[] yValues, double minX, double maxX, double minY, double maxY)
        {
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            for (int i = 0; i < xValues.Length; i++)
            {
                bool doppelt = false;
                for (int k = 0; k < xs.Count; k++)
                {
                    if (Math.Sqrt((xValues[i] - xs[k]) * (xValues[i] - xs[k]) + (yValues[i] - ys[k]) * (yValues[i] - ys[k])) < minDist)
                    {
                        doppelt = true;
                        break;
                    }
                }
                if (!doppelt)
                {
                    xs.Add(xValues[i]);
                    ys.Add(yValues[i]);
                }
            }

            List<GraphEdge> edges = new List<GraphEdge>();
            for (int i = 0; i < xs.Count; i++)
            {
                for (int j = i + 1; j < xs.Count; j++)
                {
                    // Mittelsenkrechte: p(t) = m + t * d
                    double mx = (xs[i] + xs[j]) / 2;
                    double my = (ys[i] + ys[j]) / 2;
                    double dx = -(ys[j] - ys[i]);
                    double dy = xs[j] - xs[i];

                    double tMin = double.NegativeInfinity;
                    double tMax = double.PositiveInfinity;

                    // Rechteck
                    bool leer = !schneide(1, 0, maxX, mx, my, dx, dy, ref tMin, ref tMax)
                             || !schneide(-1, 0, -minX, mx, my, dx, dy, ref tMin, ref tMax)
                             || !schneide(0, 1, maxY, mx, my, dx, dy, ref tMin, ref tMax)
                             || !schneide(0, -1, -minY, mx, my, dx, dy, ref tMin, ref tMax);

                    // kein anderer Punkt k näher als i: |p - si|² <= |p - sk|²  <=>  2 p·(sk - si) <= |sk|² - |si|²
                    for (int k = 0; k < xs.Count && !leer; k++)
                    {
                        if (k == i || k == j)
                        {
                            continue;
                        }
                        double ax = 2 * (xs[k] - xs[i]);
                        double ay = 2 * (ys[k] - ys[i]);
                        double b = xs[k] * xs[k] + ys[k] * ys[k] - xs[i] * xs[i] - ys[i] * ys[i];
                        leer = !schneide(ax, ay, b, mx, my, dx, dy, ref tMin, ref tMax);
                    }

                    if (!leer && (tMax - tMin) * Math.Sqrt(dx * dx + dy * dy) >= minDist)
                    {
                        edges.Add(new GraphEdge
                        {
                            x1 = mx + tMin * dx,
                            y1 = my + tMin * dy,
                            x2 = mx + tMax * dx,
                            y2 = my + tMax * dy
                        });
                    }
                }
            }
            return edges;
        }

        // schränkt [tMin, tMax] auf die t ein, für die a·(m + t d) <= b gilt; false, wenn nichts bleibt
        private static bool schneide(double ax, double ay, double b, double mx, double my, double dx, double dy, ref double tMin, ref double tMax)
        {
            double ad = ax * dx + ay * dy;
            double rest = b - (ax * mx + ay * my);
            if (ad == 0)
            {
                return rest >= 0;
            }
            double t = rest / ad;
            if (ad > 0)
            {
                tMax = Math.Min(tMax, t);
            }
            else
            {
                tMin = Math.Max(tMin, t);
            }
            return tMin <= tMax;
        }
    }
}
