namespace AnchorDesign.Utils
{
    // Kante des Voronoi-Diagramms: Strecke von (x1, y1) nach (x2, y2) auf der Mittelsenkrechten zweier Punkte
    public class GraphEdge
    {
        public double x1, y1, x2, y2;
    }
}
