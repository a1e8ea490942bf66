// Stand-in for Zug.Tension, the outside solver library (Zug.dll) that shares the axial force and the bending
// moments of a fixture over its anchors and the concrete under the base plate; the library can't be had.
// Written from its callers (EingabeActionLast.getZuglast, EingabeActionLoad.getZuglast): only the members they
// use. Model: the base plate is rigid, so the strain under it is a plane, eps(x,y) = e0 + a*x + b*y (lift-off
// positive); an anchor carries Es*As*eps in tension only, and where a stand-off leaves no bearing layer (or no
// plate area is given) in compression too; the concrete (or mortar) cells carry Ec*A*eps in compression only.
// The plane that balances N, Mx, My is found by Newton's method with a line search on the elastic energy.
// Units as the callers pass them: positions in mm, forces in kN, moments in kNm about the point "verschiebung",
// E-moduli in N/mm2; Mx = +N*y, My = -N*x for a tension force N at (x, y).
using System;
using System.Collections.Generic;
using System.Windows;

namespace Zug {
    public class Tension {
        public bool a1;
        public string a2 = "";
        public double a3;
        public double a4;
        public bool a5;
        public bool a6;
        public double[] a7 = new double[0];
        public double a8;
        public double a9;
        public double[] a10 = new double[2];
        public double a11;
        public double a12;
        public double[] a13 = new double[2];
        public double a14;
        public double[] a15 = new double[2];

        private Point[] eckpunkte;
        private double abmessungX;
        private double abmessungY;
        private Point[] duebelPositionen;
        private int gewinde;
        private double nzd;
        private double mxd;
        private double myd;
        private Point verschiebung;
        private double eModul;
        private double eModulStahl;
        private int abstandsmontageTyp;
        private int ankerArt;
        private double bohrlochDurchmesser;
        private int teilungX;
        private int teilungY;

        // Rectangular plate abmessungX x abmessungY about the origin.
        public void GetParameter_1(int nummer, double abmessungX, double abmessungY, int anzahlEckpunkte, Point[] duebelPositionen, int gewinde, double nzd, double mxd, double myd, Point verschiebung, double eModul, double eModulStahl, int abstandsmontageTyp, int kennung, bool druckAusgabe, int ankerArt, double bohrlochDurchmesser, int teilungX, int teilungY) {
            this.eckpunkte = null;
            this.abmessungX = abmessungX;
            this.abmessungY = abmessungY;
            setzeParameter(duebelPositionen, gewinde, nzd, mxd, myd, verschiebung, eModul, eModulStahl, abstandsmontageTyp, ankerArt, bohrlochDurchmesser, teilungX, teilungY);
        }

        // Plate (contact area) given by its corner points; for a hollow section the outer ring and then the inner one.
        public void GetParameter_2(Point[] eckpunkte, Point[] duebelPositionen, int gewinde, double nzd, double mxd, double myd, Point verschiebung, double eModul, double eModulStahl, int abstandsmontageTyp, int kennung, bool druckAusgabe, int ankerArt, double bohrlochDurchmesser, int teilungX, int teilungY) {
            this.eckpunkte = eckpunkte;
            setzeParameter(duebelPositionen, gewinde, nzd, mxd, myd, verschiebung, eModul, eModulStahl, abstandsmontageTyp, ankerArt, bohrlochDurchmesser, teilungX, teilungY);
        }

        private void setzeParameter(Point[] duebelPositionen, int gewinde, double nzd, double mxd, double myd, Point verschiebung, double eModul, double eModulStahl, int abstandsmontageTyp, int ankerArt, double bohrlochDurchmesser, int teilungX, int teilungY) {
            this.duebelPositionen = duebelPositionen;
            this.gewinde = gewinde;
            this.nzd = nzd;
            this.mxd = mxd;
            this.myd = myd;
            this.verschiebung = verschiebung;
            this.eModul = eModul;
            this.eModulStahl = eModulStahl;
            this.abstandsmontageTyp = abstandsmontageTyp;
            this.ankerArt = ankerArt;
            this.bohrlochDurchmesser = bohrlochDurchmesser;
            this.teilungX = teilungX;
            this.teilungY = teilungY;
        }

        public void GetTension() {
            a1 = false;
            a2 = "";
            int n = duebelPositionen.Length;
            a7 = new double[n];

            double spannungsquerschnitt = getSpannungsquerschnitt();
            if (n == 0 || spannungsquerschnitt <= 0) {
                a2 = "Keine Dübel oder kein Spannungsquerschnitt für M" + gewinde + ".";
                return;
            }

            // Concrete cells under the plate: centres and area. A stand-off without bearing layer
            // (types 1 and 2: ID 2, 3, 4 of the stand-off list) has no contact with the concrete.
            double[] zelleX = new double[0];
            double[] zelleY = new double[0];
            double zellFlaeche = 0;
            if (abstandsmontageTyp != 1 && abstandsmontageTyp != 2) {
                berechneZellen(out zelleX, out zelleY, out zellFlaeche);
            }
            bool ankerDruck = zelleX.Length == 0;

            // Coordinates relative to the moment point, scaled by a reference length.
            double lRef = 1;
            for (int i = 0; i < n; i++) {
                lRef = Math.Max(lRef, Math.Max(Math.Abs(duebelPositionen[i].X - verschiebung.X), Math.Abs(duebelPositionen[i].Y - verschiebung.Y)));
            }
            for (int j = 0; j < zelleX.Length; j++) {
                lRef = Math.Max(lRef, Math.Max(Math.Abs(zelleX[j] - verschiebung.X), Math.Abs(zelleY[j] - verschiebung.Y)));
            }

            int m = n + zelleX.Length;
            double[] px = new double[m];
            double[] py = new double[m];
            double[] k = new double[m];
            int[] art = new int[m]; // 0 anchor tension only, 1 anchor both ways, 2 concrete compression only
            for (int i = 0; i < n; i++) {
                px[i] = (duebelPositionen[i].X - verschiebung.X) / lRef;
                py[i] = (duebelPositionen[i].Y - verschiebung.Y) / lRef;
                k[i] = eModulStahl * spannungsquerschnitt / 1000d;
                art[i] = ankerDruck ? 1 : 0;
            }
            for (int j = 0; j < zelleX.Length; j++) {
                px[n + j] = (zelleX[j] - verschiebung.X) / lRef;
                py[n + j] = (zelleY[j] - verschiebung.Y) / lRef;
                k[n + j] = eModul * zellFlaeche / 1000d;
                art[n + j] = 2;
            }

            // Load vector in the basis (1, x/lRef, y/lRef): sum F = N, sum F*y = Mx, sum F*x = -My (kN, kN*mm).
            double[] last = new double[] { nzd, -1000d * myd / lRef, 1000d * mxd / lRef };
            double toleranz = 1e-9 * (Math.Abs(last[0]) + Math.Abs(last[1]) + Math.Abs(last[2]));

            double[] w = new double[3];
            double[] g = new double[3];
            bool konvergiert = false;
            for (int iteration = 0; iteration < 200; iteration++) {
                double[,] h = new double[3, 3];
                gradient(w, px, py, k, art, last, g, h);
                if (Math.Abs(g[0]) + Math.Abs(g[1]) + Math.Abs(g[2]) <= toleranz) {
                    konvergiert = true;
                    break;
                }
                double spur = h[0, 0] + h[1, 1] + h[2, 2];
                if (spur <= 0) {
                    spur = k[0];
                }
                for (int r = 0; r < 3; r++) {
                    h[r, r] += 1e-12 * spur;
                }
                double[] d = loese(h, new double[] { -g[0], -g[1], -g[2] });
                if (d == null) {
                    break;
                }

                // Armijo line search on the energy (convex, piecewise quadratic).
                double e = energie(w, px, py, k, art, last);
                double steigung = g[0] * d[0] + g[1] * d[1] + g[2] * d[2];
                double t = 1;
                double[] wNeu = new double[3];
                for (int schritt = 0; schritt < 60; schritt++) {
                    for (int r = 0; r < 3; r++) {
                        wNeu[r] = w[r] + t * d[r];
                    }
                    if (energie(wNeu, px, py, k, art, last) <= e + 1e-4 * t * steigung) {
                        break;
                    }
                    t /= 2;
                }
                Array.Copy(wNeu, w, 3);
            }
            if (!konvergiert) {
                a2 = "Keine Gleichgewichtslage der Ankerplatte gefunden (N = " + nzd + ", Mx = " + mxd + ", My = " + myd + ").";
                return;
            }

            // Results.
            a8 = double.MinValue;
            a9 = 0;
            a14 = 0;
            a11 = 0;
            double zugX = 0, zugY = 0, druckX = 0, druckY = 0;
            a13 = new double[2];
            for (int j = 0; j < m; j++) {
                double eps = w[0] + w[1] * px[j] + w[2] * py[j];
                double kraft = kraftElement(eps, k[j], art[j]);
                double x = px[j] * lRef + verschiebung.X;
                double y = py[j] * lRef + verschiebung.Y;
                if (j < n) {
                    a7[j] = kraft;
                    a8 = Math.Max(a8, kraft);
                }
                if (kraft > 0) {
                    a9 += kraft;
                    zugX += kraft * x;
                    zugY += kraft * y;
                } else if (kraft < 0) {
                    a14 -= kraft;
                    druckX -= kraft * x;
                    druckY -= kraft * y;
                    if (art[j] == 2 && -eps > a11) {
                        a11 = -eps;
                        a13 = new double[] { x, y };
                    }
                }
            }
            a12 = eModul * a11;
            a5 = a9 > 0;
            a6 = a14 > 0;
            a10 = a5 ? new double[] { zugX / a9, zugY / a9 } : new double[2];
            a15 = a6 ? new double[] { druckX / a14, druckY / a14 } : new double[2];

            // Neutral line A*x + B*y + 1 = 0 in the callers' coordinates (eps = c + a*x + b*y).
            double a = w[1] / lRef;
            double b = w[2] / lRef;
            double c = w[0] - a * verschiebung.X - b * verschiebung.Y;
            if (c != 0 && Math.Abs(w[1]) + Math.Abs(w[2]) > 1e-12 * Math.Abs(w[0])) {
                a3 = a / c;
                a4 = b / c;
            } else {
                a3 = 0;
                a4 = 0;
            }
            a1 = true;
        }

        // Stress area of the anchor in mm2: metric thread (ISO 898-1), bar or screw core.
        private double getSpannungsquerschnitt() {
            double d = gewinde;
            if (ankerArt == 3 && bohrlochDurchmesser > 0) {
                d = bohrlochDurchmesser;
            }
            if (ankerArt != 1) {
                return Math.PI / 4 * d * d;
            }
            double steigung;
            if (d <= 6) {
                steigung = 1;
            } else if (d <= 8) {
                steigung = 1.25;
            } else if (d <= 10) {
                steigung = 1.5;
            } else if (d <= 12) {
                steigung = 1.75;
            } else if (d <= 16) {
                steigung = 2;
            } else if (d <= 22) {
                steigung = 2.5;
            } else if (d <= 27) {
                steigung = 3;
            } else if (d <= 33) {
                steigung = 3.5;
            } else if (d <= 39) {
                steigung = 4;
            } else if (d <= 45) {
                steigung = 4.5;
            } else {
                steigung = 5;
            }
            double ds = d - 0.9382 * steigung;
            return Math.PI / 4 * ds * ds;
        }

        private void berechneZellen(out double[] zelleX, out double[] zelleY, out double zellFlaeche) {
            double minX, maxX, minY, maxY;
            if (eckpunkte == null) {
                minX = -abmessungX / 2;
                maxX = abmessungX / 2;
                minY = -abmessungY / 2;
                maxY = abmessungY / 2;
            } else if (eckpunkte.Length < 3) {
                minX = maxX = minY = maxY = 0;
            } else {
                minX = maxX = eckpunkte[0].X;
                minY = maxY = eckpunkte[0].Y;
                foreach (Point p in eckpunkte) {
                    minX = Math.Min(minX, p.X);
                    maxX = Math.Max(maxX, p.X);
                    minY = Math.Min(minY, p.Y);
                    maxY = Math.Max(maxY, p.Y);
                }
            }
            double dx = (maxX - minX) / teilungX;
            double dy = (maxY - minY) / teilungY;
            zellFlaeche = dx * dy;
            if (zellFlaeche <= 0) {
                zelleX = new double[0];
                zelleY = new double[0];
                return;
            }
            var listeX = new List<double>();
            var listeY = new List<double>();
            for (int ix = 0; ix < teilungX; ix++) {
                for (int iy = 0; iy < teilungY; iy++) {
                    double x = minX + (ix + 0.5) * dx;
                    double y = minY + (iy + 0.5) * dy;
                    if (eckpunkte == null || innerhalb(x, y)) {
                        listeX.Add(x);
                        listeY.Add(y);
                    }
                }
            }
            zelleX = listeX.ToArray();
            zelleY = listeY.ToArray();
        }

        // Even-odd rule over all edges (an outer and an inner ring in one list give the ring between them).
        private bool innerhalb(double x, double y) {
            bool drin = false;
            for (int i = 0, j = eckpunkte.Length - 1; i < eckpunkte.Length; j = i++) {
                Point p = eckpunkte[i];
                Point q = eckpunkte[j];
                if ((p.Y > y) != (q.Y > y) && x < (q.X - p.X) * (y - p.Y) / (q.Y - p.Y) + p.X) {
                    drin = !drin;
                }
            }
            return drin;
        }

        private static double kraftElement(double eps, double k, int art) {
            if (art == 1 || (art == 0 && eps > 0) || (art == 2 && eps < 0)) {
                return k * eps;
            }
            return 0;
        }

        private static double energie(double[] w, double[] px, double[] py, double[] k, int[] art, double[] last) {
            double e = -(last[0] * w[0] + last[1] * w[1] + last[2] * w[2]);
            for (int j = 0; j < px.Length; j++) {
                double eps = w[0] + w[1] * px[j] + w[2] * py[j];
                e += 0.5 * eps * kraftElement(eps, k[j], art[j]);
            }
            return e;
        }

        private static void gradient(double[] w, double[] px, double[] py, double[] k, int[] art, double[] last, double[] g, double[,] h) {
            g[0] = -last[0];
            g[1] = -last[1];
            g[2] = -last[2];
            for (int j = 0; j < px.Length; j++) {
                double eps = w[0] + w[1] * px[j] + w[2] * py[j];
                double kraft = kraftElement(eps, k[j], art[j]);
                g[0] += kraft;
                g[1] += kraft * px[j];
                g[2] += kraft * py[j];
                // At eps = 0 the element counts as active, so the first step from w = 0 is the linear solution.
                if (art[j] == 1 || (art[j] == 0 && eps >= 0) || (art[j] == 2 && eps <= 0)) {
                    double[] phi = { 1, px[j], py[j] };
                    for (int r = 0; r < 3; r++) {
                        for (int s = 0; s < 3; s++) {
                            h[r, s] += k[j] * phi[r] * phi[s];
                        }
                    }
                }
            }
        }

        // Gauss elimination with partial pivoting; null if the matrix is singular.
        private static double[] loese(double[,] h, double[] rechts) {
            int n = rechts.Length;
            double[,] a = (double[,])h.Clone();
            double[] b = (double[])rechts.Clone();
            for (int c = 0; c < n; c++) {
                int p = c;
                for (int r = c + 1; r < n; r++) {
                    if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) {
                        p = r;
                    }
                }
                if (a[p, c] == 0) {
                    return null;
                }
                for (int s = 0; s < n; s++) {
                    double tmp = a[c, s];
                    a[c, s] = a[p, s];
                    a[p, s] = tmp;
                }
                double t = b[c];
                b[c] = b[p];
                b[p] = t;
                for (int r = c + 1; r < n; r++) {
                    double f = a[r, c] / a[c, c];
                    for (int s = c; s < n; s++) {
                        a[r, s] -= f * a[c, s];
                    }
                    b[r] -= f * b[c];
                }
            }
            double[] x = new double[n];
            for (int r = n - 1; r >= 0; r--) {
                double summe = b[r];
                for (int s = r + 1; s < n; s++) {
                    summe -= a[r, s] * x[s];
                }
                x[r] = summe / a[r, r];
            }
            return x;
        }
    }
}
