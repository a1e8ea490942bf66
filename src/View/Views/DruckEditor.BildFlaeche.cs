/*
 * Draws a plan view of the anchor plate, the enabled concrete edges, a coordinate cross, the
 * anchor holes with their numbers, and one or all of the given areas onto a WPF canvas that is
 * never shown, then encodes it as PNG bytes. Settings are read from the shared view models
 * MainWindow.mainViewModel and ivm. A zoom factor from the plate dimensions and the xx/yy
 * arguments scales font size, margins and stroke widths. The bounding box of plate corners, edge
 * distances and the last area sets the origin shift ofsx/ofsy and the image size. Every shape is
 * placed relative to that shifted origin, so the shift is fixed before anything is drawn, and the
 * canvas is laid out by hand and rendered at three times 96 DPI.
 */
using AnchorDesign.Backend;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;
using AnchorDesign.View.ViewModels;


namespace AnchorDesign.View.Views
{
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Returns the PNG bytes of the drawing for the current view-model state. lf is used only
        /// in the file name of the disk branch, xx and yy are the reference sizes the plate
        /// dimensions are divided by to get the zoom, and alleFlaechen chooses between drawing
        /// every area and only the last one. flaechen must hold at least one geometry, because the
        /// bounds of its last element are read on every path and Last() throws on an empty list.
        /// </summary>
        public static byte[] getPictureFlaeche(int lf, double xx, double yy, List<PathGeometry> flaechen, bool alleFlaechen = true)
        {
            // When true the PNG goes to a file in the temp folder and the returned array is left
            // as the 1024-byte placeholder; when false the encoded bytes are returned.
            bool savebmp = false;
            Canvas mCanvas = new Canvas();
            double minX = 0;
            double minY = 0;
            double maxX = 0;
            double maxY = 0;

            // Half of the selected anchor's Av_df value, used to move each hole number diagonally
            // away from the hole centre.
            double offset = MainWindow.mainViewModel.SelectedAnchor.Av_df / 2;
            double fontsize = 10;
            double strokethick = 0.5;

            // Base margins in drawing units; the shift that brings negative coordinates into view
            // is added to these later.
            double ofsx = 5;
            double ofsy = 10;

            // Scale factor for text, margins and stroke widths only; geometry coordinates are
            // never multiplied by it, and it stays 1 when no plate is drawn.
            double zoom = 1d;

            // Only plates with a positive Id other than 30000 are drawn and measured; every other
            // case uses a fixed frame instead.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // The zoom follows the dominant dimension: for a plate more than twice as wide as
                // high it is width over xx, otherwise height over yy. Example: Dimx 300 and Dimy
                // 100 give ratio 3, so zoom = 300 / xx; with xx 150 that is 2, which yields
                // fontsize 20, ofsx 10 and ofsy 20.
                if (ivm.DimxText / ivm.DimyText > 2)
                {
                    zoom = ivm.DimxText / xx;
                }
                else
                {
                    zoom = ivm.DimyText / yy;
                }

                // A zero or negative zoom, or NaN, keeps the base sizes; the same guard is
                // repeated for every stroke width below.
                if (zoom > 0)
                {
                    fontsize = 10 * zoom;
                    ofsx = ofsx * zoom;
                    ofsy = ofsy * zoom;
                }

                // Bounding box of the plate corners; the corner list must not be empty, since
                // First() and Last() throw on an empty sequence.
                List<Point2D> alleEckpunkte = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);
                minX = alleEckpunkte.OrderBy(t => t.X).First().X;
                maxX = alleEckpunkte.OrderBy(t => t.X).Last().X;
                minY = alleEckpunkte.OrderBy(t => t.Y).First().Y;
                maxY = alleEckpunkte.OrderBy(t => t.Y).Last().Y;

                // The box is widened to take in the concrete edge lines. The Y positive edge lies
                // above the origin because screen y grows downward, which matches the edge lines
                // drawn below at ofsy - BetonrandYpos.
                minX = Math.Min(minX, -1 * MainWindow.mainViewModel.BetonrandXneg);
                maxX = Math.Max(maxX, MainWindow.mainViewModel.BetonrandXpos);
                minY = Math.Min(minY, -1 * MainWindow.mainViewModel.BetonrandYpos);
                maxY = Math.Max(maxY, MainWindow.mainViewModel.BetonrandYneg);

                // Max und Min Werte der Flächen
                minX = Math.Min(minX, flaechen.Last().Bounds.Left);
                // Adding |minX| moves the leftmost point onto the base margin. Example: minX -120
                // and ofsx 5 give ofsx 125, so x = -120 is drawn at 5. Only the last area's bounds
                // enter the box.
                ofsx = ofsx + Math.Abs(minX);
                maxX = Math.Max(maxX, flaechen.Last().Bounds.Right);
                minY = Math.Min(minY, flaechen.Last().Bounds.Top);
                ofsy = ofsy + Math.Abs(minY);
                maxY = Math.Max(maxY, flaechen.Last().Bounds.Bottom);

                // Plate outline with a white fill; shapes added to the canvas later are drawn over
                // it, since children render in the order they were added.
                Path myPath1 = new Path();
                myPath1.Stroke = Brushes.Black;
                myPath1.Fill = Brushes.White;
                myPath1.StrokeThickness = strokethick;
                if (zoom > 0)
                {
                    myPath1.StrokeThickness = strokethick * zoom;
                }

                myPath1.HorizontalAlignment = HorizontalAlignment.Left;
                myPath1.VerticalAlignment = VerticalAlignment.Center;


                PathFigure myPathFigure = new PathFigure();
                PathFigure myPathFigure2 = new PathFigure();
                PathGeometry myPathGeometry = new PathGeometry();

                // For Id 60000 the corner list is split into its first and second half, and each
                // half becomes its own figure. PathGeometry's default EvenOdd fill rule leaves the
                // region inside both figures unfilled. With an odd count the second half gets the
                // extra point; for example, 73 corners split into 36 and 37.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    List<Point2D> PlattenEckpunkte = new List<Point2D>();
                    List<Point2D> PlattenEckpunkte2 = new List<Point2D>();

                    for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                    {
                        PlattenEckpunkte.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }

                    for (int i = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        PlattenEckpunkte2.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }


                    // getPolyLine receives the already shifted origin, so the figure lands
                    // directly in canvas coordinates.
                    myPathFigure = getPolyLine(PlattenEckpunkte, ofsx, ofsy);
                    myPathGeometry.Figures.Add(myPathFigure);

                    myPathFigure2 = getPolyLine(PlattenEckpunkte2, ofsx, ofsy);
                    myPathGeometry.Figures.Add(myPathFigure2);
                }
                else
                {
                    myPathFigure = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, ofsx, ofsy);
                    myPathGeometry.Figures.Add(myPathFigure);
                }

                myPath1.Data = myPathGeometry;
                mCanvas.Children.Add(myPath1);
            }
            else
            {
                // Without a drawable plate the frame is a fixed ±50 square around the origin,
                // widened only by the last area, so minX stays at or below -50 and ofsx grows by
                // at least 50.
                minX = -50;
                maxX = 50;
                minY = minX;
                maxY = maxX;
                // Max und Min Werte der Flächen
                minX = Math.Min(minX, flaechen.Last().Bounds.Left);
                ofsx = ofsx + Math.Abs(minX);
                maxX = Math.Max(maxX, flaechen.Last().Bounds.Right);
                minY = Math.Min(minY, flaechen.Last().Bounds.Top);
                ofsy = ofsy + Math.Abs(minY);
                maxY = Math.Max(maxY, flaechen.Last().Bounds.Bottom);
            }

            //Oberrand
            if (MainWindow.mainViewModel.InputViewModel.RandObenChecked)
            {
                // Top edge: a horizontal line at BetonrandYpos above the origin, spanning from the
                // X negative to the X positive edge. Widening it with a 0.1 pen turns the line
                // into a thin closed outline, which the thick stroke then traces.
                LineGeometry myLineGeometry = new LineGeometry(new Point(ofsx - MainWindow.mainViewModel.BetonrandXneg, ofsy - MainWindow.mainViewModel.BetonrandYpos), new Point(ofsx + MainWindow.mainViewModel.BetonrandXpos, ofsy - MainWindow.mainViewModel.BetonrandYpos));
                PathGeometry outlinedGeometry = myLineGeometry.GetWidenedPathGeometry(new Pen(Brushes.Black, 0.1));

                Path myPath2 = new Path();
                myPath2.Stroke = Brushes.Black;
                myPath2.Fill = Brushes.White;
                myPath2.StrokeThickness = 2;
                if (zoom > 0)
                {
                    myPath2.StrokeThickness = 2 * zoom;
                }
                // The edge is drawn dashed when ivm.RandObenChecked is false.
                if (!ivm.RandObenChecked)
                {
                    myPath2.StrokeDashArray = new DoubleCollection() { 5 };
                }
                myPath2.HorizontalAlignment = HorizontalAlignment.Left;
                myPath2.VerticalAlignment = VerticalAlignment.Center;


                myPath2.Data = outlinedGeometry;
                mCanvas.Children.Add(myPath2);
            }

            //Unterrand
            if (MainWindow.mainViewModel.InputViewModel.RandUntenChecked)
            {
                // Bottom edge: same horizontal span as the top edge, but at BetonrandYneg below
                // the origin.
                LineGeometry myLineGeometry = new LineGeometry(new Point(ofsx - MainWindow.mainViewModel.BetonrandXneg, ofsy + MainWindow.mainViewModel.BetonrandYneg), new Point(ofsx + MainWindow.mainViewModel.BetonrandXpos, ofsy + MainWindow.mainViewModel.BetonrandYneg));
                PathGeometry outlinedGeometry = myLineGeometry.GetWidenedPathGeometry(new Pen(Brushes.Black, 0.1));

                Path myPath2 = new Path();
                myPath2.Stroke = Brushes.Black;
                myPath2.Fill = Brushes.White;
                myPath2.StrokeThickness = 2;
                if (zoom > 0)
                {
                    myPath2.StrokeThickness = 2 * zoom;
                }

                if (!ivm.RandUntenChecked)
                {
                    myPath2.StrokeDashArray = new DoubleCollection() { 5 };
                }

                myPath2.HorizontalAlignment = HorizontalAlignment.Left;
                myPath2.VerticalAlignment = VerticalAlignment.Center;


                myPath2.Data = outlinedGeometry;
                mCanvas.Children.Add(myPath2);
            }

            //Rechter Rand
            if (MainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
            {
                // Right edge: a vertical line at BetonrandXpos to the right of the origin, running
                // from the top edge distance to the bottom one.
                LineGeometry myLineGeometry = new LineGeometry(new Point(ofsx + MainWindow.mainViewModel.BetonrandXpos, ofsy - MainWindow.mainViewModel.BetonrandYpos), new Point(ofsx + MainWindow.mainViewModel.BetonrandXpos, ofsy + MainWindow.mainViewModel.BetonrandYneg));
                PathGeometry outlinedGeometry = myLineGeometry.GetWidenedPathGeometry(new Pen(Brushes.Black, 0.1));

                Path myPath2 = new Path();
                myPath2.Stroke = Brushes.Black;
                myPath2.Fill = Brushes.White;
                myPath2.StrokeThickness = 2;
                if (zoom > 0)
                {
                    myPath2.StrokeThickness = 2 * zoom;
                }

                if (!ivm.RandRechtsChecked)
                {
                    myPath2.StrokeDashArray = new DoubleCollection() { 5 };
                }


                myPath2.HorizontalAlignment = HorizontalAlignment.Left;
                myPath2.VerticalAlignment = VerticalAlignment.Center;


                myPath2.Data = outlinedGeometry;
                mCanvas.Children.Add(myPath2);
            }

            //Linker Rand
            if (MainWindow.mainViewModel.InputViewModel.RandLinksChecked)
            {
                // Left edge: a vertical line at BetonrandXneg to the left of the origin, with the
                // same vertical span as the right edge.
                LineGeometry myLineGeometry = new LineGeometry(new Point(ofsx - MainWindow.mainViewModel.BetonrandXneg, ofsy - MainWindow.mainViewModel.BetonrandYpos), new Point(ofsx - MainWindow.mainViewModel.BetonrandXneg, ofsy + MainWindow.mainViewModel.BetonrandYneg));
                PathGeometry outlinedGeometry = myLineGeometry.GetWidenedPathGeometry(new Pen(Brushes.Black, 0.1));

                Path myPath2 = new Path();
                myPath2.Stroke = Brushes.Black;
                myPath2.Fill = Brushes.White;
                myPath2.StrokeThickness = 2;
                if (zoom > 0)
                {
                    myPath2.StrokeThickness = 2 * zoom;
                }

                if (!ivm.RandLinksChecked)
                {
                    myPath2.StrokeDashArray = new DoubleCollection() { 5 };
                }

                myPath2.HorizontalAlignment = HorizontalAlignment.Left;
                myPath2.VerticalAlignment = VerticalAlignment.Center;


                myPath2.Data = outlinedGeometry;
                mCanvas.Children.Add(myPath2);
            }

            // Koordinatensystem
            Path myPath3 = new Path();
            // The coordinate axes are dashed green lines from the shifted origin, added after the
            // plate and edges so they are drawn on top of them.
            myPath3.Stroke = Brushes.ForestGreen;
            myPath3.StrokeThickness = strokethick;
            if (zoom > 0)
            {
                myPath3.StrokeThickness = strokethick * zoom;
            }
            myPath3.StrokeDashArray = new DoubleCollection() { 2 };

            LineGeometry myLineGeometry2;
            TextBlock myText;
            double startx = ofsx;
            // The x axis runs 10*zoom past maxX, and its label sits 5*zoom past maxX, just short
            // of the axis end.
            double endx = ofsx + maxX + 10 * zoom;
            double starty = ofsy;
            double endy = ofsy;
            myLineGeometry2 = new LineGeometry(new Point(startx, starty), new Point(endx, endy));

            myText = new TextBlock();
            myText.FontSize = fontsize;
            myText.Text = "x";
            Canvas.SetTop(myText, (ofsy - 1 * zoom));
            Canvas.SetLeft(myText, (ofsx + maxX + 5 * zoom));
            mCanvas.Children.Add(myText);


            startx = ofsx;
            endx = ofsx;
            starty = ofsy;
            // The y axis points up the screen: minY is negative, so ofsy + minY lands near the top
            // margin. Example: minY -120, ofsy 130 and zoom 1 give endy 0.
            endy = ofsy + minY - 10 * zoom;

            myText = new TextBlock();
            myText.FontSize = fontsize;
            myText.Text = "y";
            // The y label has a fixed position of -5*zoom from the canvas top, beside the upper
            // end of the axis.
            Canvas.SetTop(myText, (-5 * zoom));
            Canvas.SetLeft(myText, (ofsx + 5 * zoom));
            mCanvas.Children.Add(myText);


            LineGeometry myLineGeometry3 = new LineGeometry(new Point(startx, starty), new Point(endx, endy));

            GeometryGroup myGeometryGroup = new GeometryGroup();
            myGeometryGroup.Children.Add(myLineGeometry2);
            myGeometryGroup.Children.Add(myLineGeometry3);

            myPath3.Data = myGeometryGroup;
            mCanvas.Children.Add(myPath3);

            // Holes are drawn only when the selected anchor group has a non-empty Loecher list;
            // the shapes themselves come from every Duebel in DuebelListe.
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                Path myLoch = new Path();
                Canvas.SetTop(myLoch, ofsy);
                Canvas.SetLeft(myLoch, ofsx);
                myLoch.Stroke = Brushes.Blue;
                myLoch.StrokeThickness = strokethick;
                if (zoom > 0)
                {
                    myLoch.StrokeThickness = strokethick * zoom;
                }


                foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                {

                    // Each hole outline is built by createHole from the plate-hole width and
                    // height and the argument 36, and placed at the hole's position relative to
                    // the shifted origin.
                    Polygon p = getPolygon(createHole(d.Loch.ApLoch.Breite, d.Loch.ApLoch.Hoehe, 36), Colors.Black, Colors.Black, ofsx + d.Loch.X, ofsy + d.Loch.Y, strokethick, zoom, 1);
                    mCanvas.Children.Add(p);

                    // Loch Nummer zeichnen
                    TextBlock myText2 = new TextBlock();
                    myText2.FontSize = fontsize;

                    myText2.Text = d.DuebelNummer.ToString();
                    // The number is offset by half of Av_df in both x and y, so it sits below and
                    // to the right of the hole centre.
                    Canvas.SetTop(myText2, (ofsy + d.Loch.Y + offset));
                    Canvas.SetLeft(myText2, (ofsx + d.Loch.X + offset));

                    mCanvas.Children.Add(myText2);
                }


            }

            // Areas are added last, so their blue outlines lie above everything else. Each Path is
            // anchored at the shifted origin through Canvas.SetTop/SetLeft, so the area geometries
            // keep origin-relative coordinates.
            if (alleFlaechen)
            {
                // Alle Flächen zeichnen
                for (int i = 0; i < flaechen.Count(); i++)
                {
                    Path myFlaeche = new Path();
                    Canvas.SetTop(myFlaeche, ofsy);
                    Canvas.SetLeft(myFlaeche, ofsx);
                    myFlaeche.Stroke = Brushes.Blue;
                    myFlaeche.StrokeThickness = 1;
                    if (zoom > 0)
                    {
                        myFlaeche.StrokeThickness = 1 * zoom;
                    }

                    myFlaeche.Data = flaechen.ElementAt(i);
                    mCanvas.Children.Add(myFlaeche);
                }
            }
            else
            {
                // Nur letzte Fläche zeichnen
                Path myFlaeche = new Path();
                Canvas.SetTop(myFlaeche, ofsy);
                Canvas.SetLeft(myFlaeche, ofsx);
                myFlaeche.Stroke = Brushes.Blue;
                myFlaeche.StrokeThickness = 1;
                if (zoom > 0)
                {
                    myFlaeche.StrokeThickness = 1 * zoom;
                }

                myFlaeche.Data = flaechen.Last();
                mCanvas.Children.Add(myFlaeche);
            }

            // Zeichnung wird auf bitmap gerendert
            double lpwidth = maxX - minX + 15;
            // The image size is the bounding box plus margins of 15 and 20 that scale with zoom,
            // while the box itself stays in unscaled units. Example: minX -120, maxX 200 and zoom
            // 1 give a width of 335. Anything drawn beyond this size falls outside the bitmap.
            double lpheight = maxY - minY + 20;
            if (zoom > 0)
            {
                lpwidth = maxX - minX + 15 * zoom;
                lpheight = maxY - minY + 20 * zoom;
            }

            Size size = new Size(lpwidth, lpheight);
            // The bitmap has three times the pixel count at 288 DPI, three times WPF's 96, so the
            // same logical size is rendered at triple resolution. The cast binds before the
            // multiplication: a width of 335.6 becomes 335, then 1005 pixels.
            var rtb = new RenderTargetBitmap((int)size.Width * 3, (int)size.Height * 3, 288, 288, PixelFormats.Pbgra32);
            // The canvas has no hosting window, so layout is run by hand; without Measure and
            // Arrange the children would not be positioned when rendered.
            mCanvas.Measure(size);
            mCanvas.Arrange(new Rect(size));
            rtb.Render(mCanvas);


            // bitmap wird in byte array
            byte[] bitmap = new byte[1024];
            // The rendered bitmap is encoded as a single-frame PNG.
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(rtb));

            if (savebmp)
            {
                using (Stream stream = File.Create(MainWindow.mainViewModel.TempDateiPfad + "\\Lastfall" + lf.ToString() + ".bmp"))
                {
                    encoder.Save(stream);
                }
            }
            else
            {
                // The PNG bytes are copied out of the memory stream and replace the 1024-byte
                // placeholder.
                using (var stream = new MemoryStream())
                {
                    encoder.Save(stream);
                    bitmap = stream.ToArray();
                }
            }

            // Encoding has already read the pixels, so the bitmap can be cleared before the bytes
            // are returned.
            rtb.Clear();
            rtb = null;

            return bitmap;
        }
    }
}
