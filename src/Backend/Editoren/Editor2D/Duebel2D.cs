using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace AnchorDesign.Backend.Editoren.Editor2D
{
    /*
     * A round anchor hole in the 2D editor: a circle of Width x Height on the canvas, with its id,
     * its coordinates and the TextBlock with its number (the editor paints it into Fill).
     */
    public class Duebel2D : Shape
    {
        public int Duebel2Did { get; set; }
        public double Duebel2DXCoords { get; set; }
        public double Duebel2DYCoords { get; set; }
        public TextBlock TextBox { get; set; }

        public Duebel2D(int Duebel2Did, double Duebel2DXCoords, double Duebel2DYCoords, double width, double height, Brush duebelColor)
        {
            this.Duebel2Did = Duebel2Did;
            this.Duebel2DXCoords = Duebel2DXCoords;
            this.Duebel2DYCoords = Duebel2DYCoords;
            Width = width;
            Height = height;
            Fill = duebelColor;
            TextBox = new TextBlock();
        }

        protected override Geometry DefiningGeometry
        {
            get { return new EllipseGeometry(new Rect(0, 0, Width, Height)); }
        }
    }
}
