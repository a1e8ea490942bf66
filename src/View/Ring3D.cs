using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// Band zwischen zwei gleich langen Punktfolgen: Punkt i und i+1 der ersten Folge bilden mit
    /// Punkt i+1 und i der zweiten Folge je ein Viereck (z.B. Ringfläche zwischen Außen- und
    /// Innenkontur oder Mantel zwischen oberer und unterer Kontur). Beide Seiten tragen das Material.
    /// </summary>
    public class Ring3D : UIElement3D
    {
        private List<Point3D> punkteA;
        private List<Point3D> punkteB;
        private Material material;
        private string name;

        public Ring3D(ref List<Point3D> punkteA, ref List<Point3D> punkteB, string textureBild, string name = "unbenannt")
        {
            this.punkteA = punkteA;
            this.punkteB = punkteB;
            this.material = new DiffuseMaterial(Polygon3D.texturPinsel(textureBild));
            this.name = name;
            draw();
        }

        public void draw()
        {
            MeshGeometry3D band = new MeshGeometry3D();
            int anzahl = Math.Min(punkteA.Count, punkteB.Count);
            for (int i = 0; i < anzahl; i++)
            {
                double u = anzahl > 1 ? (double)i / (anzahl - 1) : 0;
                band.Positions.Add(punkteA[i]);
                band.TextureCoordinates.Add(new System.Windows.Point(u, 0));
                band.Positions.Add(punkteB[i]);
                band.TextureCoordinates.Add(new System.Windows.Point(u, 1));
            }
            for (int i = 0; i < anzahl - 1; i++)
            {
                int a0 = 2 * i, b0 = 2 * i + 1, a1 = 2 * i + 2, b1 = 2 * i + 3;
                band.TriangleIndices.Add(a0);
                band.TriangleIndices.Add(a1);
                band.TriangleIndices.Add(b1);
                band.TriangleIndices.Add(a0);
                band.TriangleIndices.Add(b1);
                band.TriangleIndices.Add(b0);
            }
            GeometryModel3D model = new GeometryModel3D(band, material);
            model.BackMaterial = material;
            Visual3DModel = model;
        }
    }
}
