// Stand-in for Quer.Shear, the outside solver library (Quer.dll) that shares the shear forces and the torsion
// moment of a fixture over its anchors; the library can't be had. Written from its callers
// (EingabeActionLast.getQuerlast, EingabeActionLoad.getQuerlast, CalcQuerlasten.Querlastverteilung): only the members they use.
// Model: rigid fixture, all anchors equally stiff, displacement u0, v0 and rotation about the centroid of the
// anchors; the shear Vx, Vy acts at the point passed ("exzentrizitaet"), so it adds the torsion
// (px - cx)*Vy - (py - cy)*Vx to Mz. A slotted hole (langloecher[i, 0] slot along x, [i, 1] along y) takes
// no load along its slot unless the gap is filled (spaltVerfuellt). Units: positions in mm, forces in kN,
// Mz in kNm. On failure GetShear sets a2 and throws, which all callers count as a failed try.
using System;
using System.Windows;

namespace Quer {
    public class Shear {
        public string a2 = "";
        public double[] a3 = new double[0];
        public double[] a4 = new double[0];
        public double[] a5 = new double[0];

        private Point[] duebelPositionen;
        private bool[,] langloecher;
        private double vxd;
        private double vyd;
        private double mzd;
        private Point lastpunkt;
        private bool spaltVerfuellt;

        public void GetParameter(Point[] duebelPositionen, bool[,] langloecher, double vxd, double vyd, double mzd, Point exzentrizitaet, bool spaltVerfuellt, int kennung, bool druckAusgabe) {
            this.duebelPositionen = duebelPositionen;
            this.langloecher = langloecher;
            this.vxd = vxd;
            this.vyd = vyd;
            this.mzd = mzd;
            this.lastpunkt = exzentrizitaet;
            this.spaltVerfuellt = spaltVerfuellt;
        }

        public bool GetShear() {
            a2 = "";
            int n = duebelPositionen.Length;
            a3 = new double[n];
            a4 = new double[n];
            a5 = new double[n];
            if (n == 0) {
                a2 = "Keine Dübel für die Querkraftverteilung.";
                throw new InvalidOperationException(a2);
            }

            double cx = 0, cy = 0, lRef = 1;
            for (int i = 0; i < n; i++) {
                cx += duebelPositionen[i].X / n;
                cy += duebelPositionen[i].Y / n;
            }
            for (int i = 0; i < n; i++) {
                lRef = Math.Max(lRef, Math.Max(Math.Abs(duebelPositionen[i].X - cx), Math.Abs(duebelPositionen[i].Y - cy)));
            }

            // Stiffness of the rigid fixture in (u0, v0, theta*lRef) and the loads about the centroid.
            double[] dx = new double[n];
            double[] dy = new double[n];
            double[] kx = new double[n];
            double[] ky = new double[n];
            double[,] k = new double[3, 3];
            for (int i = 0; i < n; i++) {
                dx[i] = (duebelPositionen[i].X - cx) / lRef;
                dy[i] = (duebelPositionen[i].Y - cy) / lRef;
                kx[i] = langloecher[i, 0] && !spaltVerfuellt ? 0 : 1;
                ky[i] = langloecher[i, 1] && !spaltVerfuellt ? 0 : 1;
                k[0, 0] += kx[i];
                k[0, 2] -= kx[i] * dy[i];
                k[1, 1] += ky[i];
                k[1, 2] += ky[i] * dx[i];
                k[2, 2] += kx[i] * dy[i] * dy[i] + ky[i] * dx[i] * dx[i];
            }
            k[2, 0] = k[0, 2];
            k[2, 1] = k[1, 2];
            double torsion = 1000d * mzd + (lastpunkt.X - cx) * vyd - (lastpunkt.Y - cy) * vxd;
            double[] last = { vxd, vyd, torsion / lRef };

            double[] w = loese(k, last);
            if (w == null) {
                a2 = "Die Dübel können diese Querlast nicht aufnehmen (Vx = " + vxd + ", Vy = " + vyd + ", Mz = " + mzd + ", Langlöcher).";
                throw new InvalidOperationException(a2);
            }

            for (int i = 0; i < n; i++) {
                a4[i] = kx[i] * (w[0] - w[2] * dy[i]);
                a5[i] = ky[i] * (w[1] + w[2] * dx[i]);
                a3[i] = Math.Sqrt(a4[i] * a4[i] + a5[i] * a5[i]);
            }
            return true;
        }

        // Gauss elimination with partial pivoting. A free unknown (zero pivot, e.g. the rotation of a single
        // anchor) is set to 0 when its equation is fulfilled; otherwise the load can't be carried: null.
        private static double[] loese(double[,] k, double[] rechts) {
            int n = rechts.Length;
            double[,] a = (double[,])k.Clone();
            double[] b = (double[])rechts.Clone();
            double skala = 0, lastSkala = 0;
            for (int r = 0; r < n; r++) {
                skala = Math.Max(skala, Math.Abs(a[r, r]));
                lastSkala = Math.Max(lastSkala, Math.Abs(b[r]));
            }
            int zeile = 0;
            int[] pivotSpalte = new int[n];
            for (int c = 0; c < n && zeile < n; c++) {
                int p = zeile;
                for (int r = zeile + 1; r < n; r++) {
                    if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) {
                        p = r;
                    }
                }
                if (Math.Abs(a[p, c]) <= 1e-10 * skala) {
                    continue;
                }
                for (int s = 0; s < n; s++) {
                    double tmp = a[zeile, s];
                    a[zeile, s] = a[p, s];
                    a[p, s] = tmp;
                }
                double t = b[zeile];
                b[zeile] = b[p];
                b[p] = t;
                for (int r = zeile + 1; r < n; r++) {
                    double f = a[r, c] / a[zeile, c];
                    for (int s = c; s < n; s++) {
                        a[r, s] -= f * a[zeile, s];
                    }
                    b[r] -= f * b[zeile];
                }
                pivotSpalte[zeile] = c;
                zeile++;
            }
            for (int r = zeile; r < n; r++) {
                if (Math.Abs(b[r]) > 1e-9 * lastSkala) {
                    return null;
                }
            }
            double[] x = new double[n];
            for (int r = zeile - 1; r >= 0; r--) {
                int c = pivotSpalte[r];
                double summe = b[r];
                for (int s = c + 1; s < n; s++) {
                    summe -= a[r, s] * x[s];
                }
                x[c] = summe / a[r, c];
            }
            return x;
        }
    }
}
