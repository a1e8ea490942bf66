/*
 * Draws the plan view of the anchor plate, the attached profile, the load point, the anchor holes
 * and dimension chains onto an off-screen WPF Canvas, and returns the rendered image as PNG bytes.
 * Geometry is placed in model units. bezel and outSideBoard are the canvas position of the origin,
 * and they grow by the size of the smallest x and y so that negative coordinates stay visible.
 * scale changes only strokes, fonts, arrowheads and margins, and it also sets the render
 * resolution. All input is read from the shared InputViewModel and the main view model's anchor
 * list.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using Microsoft.Win32;
using MigraDoc.DocumentObjectModel.Shapes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using static System.String;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor:Window
    {
        /// <summary>
        /// Set once when the static fields of the class are initialized, so every call uses the
        /// InputViewModel instance that existed then. Some lines below read
        /// MainWindow.mainViewModel.InputViewModel directly instead.
        /// </summary>
        static InputViewModel ivm = MainWindow.mainViewModel.InputViewModel;
        /// <summary>
        /// xx and yy are a target width and height, used only to derive the drawing scale from the
        /// plate dimensions.
        /// </summary>
        public static byte[] getPictureAnbauteil(int lf, double xx, double yy)
        {//holt das Bild von der Grafik mit Anbauteilpositionierung
            bool schrottversion = false;
            System.Windows.Controls.Canvas canvas = new System.Windows.Controls.Canvas();
            double minX = 0;
            double minY = 0;
            double maxX = 0;
            double MaxY = 0;
            // Half of Av_df. Hole numbers are moved by this amount to the right of and below each
            // hole position.
            double textOffset = MainWindow.mainViewModel.SelectedAnchor.Av_df / 2;
            double scale = 1;
            double fontsize = 10;
            double strokethickness = 0.5;
            // Base left margin (bezel) and top margin (outSideBoard) before they are scaled and
            // before the origin shift is added.
            double bezel = 5;
            double outSideBoard = 75;
            double scaleZeichnung = 1;

            // Plate Id 30000 and any Id of zero or below are drawn without a plate outline and use
            // a fixed ±50 frame instead.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {//alles fuer platten
                // The aspect ratios are compared to find the limiting axis. For example, a plate
                // of 300 × 200 with xx = yy = 150 gives 1.5 > 1, so scaleZeichnung = 300 / 150 =
                // 2.
                if (ivm.DimxText / ivm.DimyText > xx / yy)
                {
                    scaleZeichnung = ivm.DimxText / xx;
                }
                else
                {
                    scaleZeichnung = ivm.DimyText / yy;
                }

                // Clamps the decoration scale. Below 0.25 it jumps to 0.75, not to 0.25, so 0.2
                // gives 0.75. Above 10 it is capped at 10.
                if (scaleZeichnung < 0.25) {scale = 0.75;}
                else if (scaleZeichnung > 10) { scale = 10; }
                else { scale = scaleZeichnung; }
                if (scale > 0)
                {
                    // With scale 2, the font becomes 20, bezel 10 and outSideBoard 150.
                    fontsize = 10 * scale;
                    bezel = bezel * scale;
                    outSideBoard = outSideBoard * scale;
                }

                //maxy und miny der platte
                List<Point2D> point = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);

                // OrderBy then First or Last gives the extreme corner coordinates. An empty corner
                // list makes First throw.
                minX = point.OrderBy(t => t.X).First().X;
                // Adding |minX| moves the origin right so that a negative leftmost corner lands at
                // the scaled margin. For example, minX = -120 with bezel 5 puts the origin at 125
                // and the corner at 5.
                bezel += Math.Abs(minX);
                maxX = point.OrderBy(t => t.X).Last().X;
                minY = point.OrderBy(t => t.Y).First().Y;
                // Same shift vertically: |minY| is added to the top offset used as the y origin.
                outSideBoard += Math.Abs(minY);
                MaxY = point.OrderBy(t => t.Y).Last().Y;

                //Aussenrand des BBlechs der Platte
                var blech = new System.Windows.Shapes.Path();
                blech.Stroke = System.Windows.Media.Brushes.Black;
                blech.Fill = System.Windows.Media.Brushes.White;
                blech.StrokeThickness = strokethickness;
                if (scale > 0) { blech.StrokeThickness = strokethickness * scale; }
                blech.HorizontalAlignment = HorizontalAlignment.Left;
                blech.VerticalAlignment = VerticalAlignment.Center;

                var myPathFigure = new PathFigure(); //Initialize a new PathFigure for the PathGeometry object.
                var platte1 = new System.Windows.Media.PathFigure(); //falls zwei Platten
                var path1Geometry = new PathGeometry(); //Initialize a new PathGeometry object.
                // Id 60000 holds the corners of two plates in one list. The first half is drawn as
                // one figure and the second half as another. Eight corners split into 0–3 and 4–7,
                // and with an odd count the second half gets the extra corner.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    List<Backend.Point2D> platte1EckPoints = new List<Backend.Point2D>();
                    List<Backend.Point2D> platte2EckPoints = new List<Backend.Point2D>();
                    for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count/2; i++)
                    { platte1EckPoints.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]); }
                    for (int i = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    { platte2EckPoints.Add(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]); }
                    myPathFigure = getPolyLine(platte1EckPoints, bezel, outSideBoard);
                    path1Geometry.Figures.Add(myPathFigure);
                    platte1 = getPolyLine(platte2EckPoints, bezel, outSideBoard);
                    path1Geometry.Figures.Add(platte1);
                }
                else
                {
                    myPathFigure = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, bezel, outSideBoard);
                    path1Geometry.Figures.Add(myPathFigure);
                }

                // Both plate figures share one Path, so they get the same stroke and white fill.
                blech.Data = path1Geometry; //Outer path Data = path1Geometry; Figures already added to path1Geometry
                canvas.Children.Add(blech);


            }
            else
            {
                // Without a plate the extent is fixed at -50…50 on both axes. scale and
                // scaleZeichnung stay 1, which later selects the 3× render resolution.
                minX = -50;
                bezel += Math.Abs(minX);
                maxX = 50;
                minY = minX;
                outSideBoard += Math.Abs(minY);
                MaxY = maxX;
            }

            //Ankergrund_Bezug 0,0
            var path = new System.Windows.Shapes.Path();
            path.Stroke = System.Windows.Media.Brushes.ForestGreen;
            path.StrokeThickness = strokethickness;
            if (scale > 0) { path.StrokeThickness = strokethickness * scale; }

            // The x axis runs from the origin to 12 × scale past maxX. Its arrowhead is a triangle
            // reaching 5 × scale further.
            double px0 = bezel;
            double px1 = bezel + maxX + 12 * scale;
            double py0 = outSideBoard;
            double py1 = outSideBoard;
            var myLineSegment_xx = new LineGeometry(new System.Windows.Point(px0, py0), new System.Windows.Point(px1, py1));
            var myLineSegment_arrow_x1 = new LineGeometry(new System.Windows.Point(px1, py1 - 5 * scale), new System.Windows.Point(px1, py1 + 5 * scale));
            var myLineSegment_arrow_x2 = new LineGeometry(new System.Windows.Point(px1, py1 + 5 * scale), new System.Windows.Point(px1 + 5 * scale, py1));
            var myLineSegment_arrow_x3 = new LineGeometry(new System.Windows.Point(px1 + 5 * scale, py1), new System.Windows.Point(px1, py1 - 5 * scale));
            var x_Text = new TextBlock();
            x_Text.FontSize = fontsize;
            x_Text.Foreground = System.Windows.Media.Brushes.Green;
            x_Text.Text = "x";
            Canvas.SetTop(x_Text, outSideBoard - 1 * scale);
            Canvas.SetLeft(x_Text, bezel + maxX + 5 * scale);
            canvas.Children.Add(x_Text);


            double px2 = bezel;
            double px3 = bezel;
            double py2 = outSideBoard;
            // The y axis ends 12 × scale beyond minY at a smaller canvas y, so it points up the
            // image, with a triangle arrowhead.
            double py3 = outSideBoard + minY - 12 * scale;

            var y_Text = new TextBlock();
            y_Text.FontSize = fontsize;
            y_Text.Foreground = System.Windows.Media.Brushes.Green;
            y_Text.Text = "y";
            // The y label sits at a fixed top of 60 × scale. It does not follow the end of the
            // axis.
            Canvas.SetTop(y_Text, 60 * scale);
            Canvas.SetLeft(y_Text, bezel + 5 * scale);
            canvas.Children.Add(y_Text);


            var myLineSegment_yy = new LineGeometry(new System.Windows.Point(px2, py2), new System.Windows.Point(px3, py3));
            var myLineSegment_arrow_y1 = new LineGeometry(new System.Windows.Point(px3 - 5 * scale, py3), new System.Windows.Point(px3 + 5 * scale, py3));
            var myLineSegment_arrow_y2 = new LineGeometry(new System.Windows.Point(px3 + 5 * scale, py3), new System.Windows.Point(px3, py3 - 5 * scale));
            var myLineSegment_arrow_y3 = new LineGeometry(new System.Windows.Point(px3, py3 - 5 * scale), new System.Windows.Point(px3 - 5 * scale, py3));
            // All axis and arrowhead segments are grouped so that one green Path draws them with a
            // single stroke.
            var myGeometry_Arrow = new GeometryGroup();
            myGeometry_Arrow.Children.Add(myLineSegment_xx);
            myGeometry_Arrow.Children.Add(myLineSegment_arrow_x1);
            myGeometry_Arrow.Children.Add(myLineSegment_arrow_x2);
            myGeometry_Arrow.Children.Add(myLineSegment_arrow_x3);
            myGeometry_Arrow.Children.Add(myLineSegment_yy);
            myGeometry_Arrow.Children.Add(myLineSegment_arrow_y1);
            myGeometry_Arrow.Children.Add(myLineSegment_arrow_y2);
            myGeometry_Arrow.Children.Add(myLineSegment_arrow_y3);

            path.Data = myGeometry_Arrow;
            canvas.Children.Add(path);

            //Anbauteilgrund
            if (ivm.SelectedProfilreihe.Id != 1000)
            { //wenn Montageelemente dargestellt werden sollen Id dazu mitgeben 
                // The last outline in ProfilEckpunkte is the default one drawn. An empty outline
                // list makes Last throw.
                List<Backend.Point2D> profil1EckPoints = new List<Backend.Point2D>(ivm.SelectedProfildimension.ProfilEckpunkte.Last());
                System.Windows.Shapes.Path anbauteil = new System.Windows.Shapes.Path();
                anbauteil.Stroke = System.Windows.Media.Brushes.Black;
                anbauteil.Fill = System.Windows.Media.Brushes.White;
                anbauteil.StrokeThickness = strokethickness;
                if (scale > 0) { anbauteil.StrokeThickness = strokethickness * scale; }
                anbauteil.HorizontalAlignment = HorizontalAlignment.Left;
                anbauteil.VerticalAlignment = VerticalAlignment.Center;

                var profil1 = new System.Windows.Media.PathFigure(); //Initialize a new PathFigure for the PathGeometry object.
                var profil2 = new System.Windows.Media.PathFigure(); //Initialize a new PathFigure for the PathGeometry object.
                var path2Geometry = new PathGeometry(); //Initialize a new PathGeometry object.
                // Series 18000 draws its first two outlines as separate figures in one Path.
                if (ivm.SelectedProfilreihe.Id == 18000)
                {
                    profil1 = getPolyLine(ivm.SelectedProfildimension.ProfilEckpunkte[0], bezel, outSideBoard);
                    path2Geometry.Figures.Add(profil1);
                    profil2 = getPolyLine(ivm.SelectedProfildimension.ProfilEckpunkte[1], bezel, outSideBoard);
                    path2Geometry.Figures.Add(profil2);
                }
                else if (ivm.SelectedProfilreihe.Id == 17000 || ivm.SelectedProfilreihe.Id >= 19000)
                {
                    List<Backend.Point2D> profil1EckPoints12 = new List<Backend.Point2D>();
                    List<Backend.Point2D> profil1EckPoints23 = new List<Backend.Point2D>();
                    for (int i = 0; i < profil1EckPoints.Count / 2; i++)
                    { profil1EckPoints12.Add(profil1EckPoints[i]); }
                    for (int i = profil1EckPoints.Count / 2; i < profil1EckPoints.Count; i++)
                    { profil1EckPoints23.Add(profil1EckPoints[i]); }
                    profil1 = getPolyLine(profil1EckPoints12, bezel, outSideBoard);
                    path2Geometry.Figures.Add(profil1);
                    profil2 = getPolyLine(profil1EckPoints23, bezel, outSideBoard);
                    path2Geometry.Figures.Add(profil2);
                }
                else
                {
                    profil1 = getPolyLine(profil1EckPoints, bezel, outSideBoard);
                    path2Geometry.Figures.Add(profil1);
                }
                anbauteil.Data = path2Geometry;
                canvas.Children.Add(anbauteil);
            }

            //Lastangriffspunkt
            var path2 = new System.Windows.Shapes.Path();
            path2.Stroke = System.Windows.Media.Brushes.Black;
            path2.StrokeThickness = strokethickness;
            if (scale > 0) { path2.StrokeThickness = strokethickness * scale; }

            var myGeometry_CG = new GeometryGroup();
            // The load point is a cross 10 × scale wide and high. Its x eccentricity is added to
            // bezel and its y eccentricity is subtracted from outSideBoard.
            double px4 = bezel + ivm.ExzentricXText - 5 * scale;
            double px5 = bezel + ivm.ExzentricXText + 5 * scale;
            double py4 = outSideBoard - ivm.ExzentricYText;
            double py5 = outSideBoard - ivm.ExzentricYText;
            var myLineSegment_CGx = new LineGeometry(new System.Windows.Point(px4, py4), new System.Windows.Point(px5, py5));
            double px6 = bezel + ivm.ExzentricXText;
            double px7 = bezel + ivm.ExzentricXText;
            double py6 = outSideBoard - ivm.ExzentricYText - 5 * scale;
            double py7 = outSideBoard - ivm.ExzentricYText + 5 * scale;
            var myLineSegment_CGy = new LineGeometry(new System.Windows.Point(px6, py6), new System.Windows.Point(px7, py7));
            myGeometry_CG.Children.Add(myLineSegment_CGx);
            myGeometry_CG.Children.Add(myLineSegment_CGy);

            path2.Data = myGeometry_CG;
            canvas.Children.Add(path2);

            // Holes are drawn only when the selected anchor group has holes. Their positions and
            // sizes come from each Duebel in the main anchor list.
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                //Ankerschienenlöcher und -zentren
                foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                {
                    // Each hole is placed at its Loch X and Y, shifted by the same origin offsets
                    // as the plate, and drawn black on white.
                    var loch1 = getPolygon(createHole(d.Loch.ApLoch.Breite, d.Loch.ApLoch.Hoehe, 36), Colors.Black, Colors.White,
                        bezel + d.Loch.X, outSideBoard + d.Loch.Y, strokethickness, scale, 1);
                    canvas.Children.Add(loch1);

                    var loch1_text = new TextBlock();
                    loch1_text.FontSize = fontsize;
                    loch1_text.Text = d.DuebelNummer.ToString();
                    // The anchor number is moved down and right of the hole position by
                    // textOffset.
                    Canvas.SetTop(loch1_text, outSideBoard + d.Loch.Y + textOffset);
                    Canvas.SetLeft(loch1_text, (bezel + d.Loch.X) + textOffset);
                    canvas.Children.Add(loch1_text);
                }

            }

            /////////////////////////-----------------------------------------------------assembly dimensions

            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                double px10 = bezel + maxX + 30 * scale;
                double py11 = outSideBoard + minY - 30 * scale;


                //Montageklammern finden und anzeigen
                List<System.Windows.Point> standardMKPointsX = new List<System.Windows.Point>();
                List<System.Windows.Point> standardMKPointsZ = new List<System.Windows.Point>();
                // Each chain starts with the plate's lower edge value, minX or minY, and gains its
                // upper edge after the anchors.
                standardMKPointsX.Add(new System.Windows.Point(minX + bezel, py11));
                standardMKPointsZ.Add(new System.Windows.Point(px10, minY + outSideBoard));

                // Adds each anchor's X, and its Z as the vertical coordinate. Contains compares
                // exact doubles, so only identical positions are merged.
                foreach (Duebel d in MainWindow.mainViewModel.DuebelListe)
                {
                    if (!standardMKPointsX.Contains(new System.Windows.Point(d.MyPosition.X + bezel, py11)))
                    { standardMKPointsX.Add(new System.Windows.Point(d.MyPosition.X + bezel, py11)); }
                    if (!standardMKPointsZ.Contains(new System.Windows.Point(px10, d.MyPosition.Z + outSideBoard)))
                    { standardMKPointsZ.Add(new System.Windows.Point(px10, d.MyPosition.Z + outSideBoard)); }
                }
                standardMKPointsX.Add(new System.Windows.Point(maxX + bezel, py11));
                standardMKPointsZ.Add(new System.Windows.Point(px10, MaxY + outSideBoard));

                // Sorting lets each pair of neighbouring points give one segment length.
                standardMKPointsX = standardMKPointsX.OrderBy(p => p.X).ToList();
                standardMKPointsZ = standardMKPointsZ.OrderBy(p => p.Y).ToList();
                var myGeometryX = new GeometryGroup();
                for (int i = 0; i < standardMKPointsX.Count(); i++)
                {
                    myGeometryX.Children.Add(getMKPoint(standardMKPointsX[i], 0, 0, scale));

                    if (i == 0)
                    { }
                    else
                    {
                        var text1 = new TextBlock();
                        text1.FontSize = fontsize;
                        // Both points carry the same offset, so their difference equals the model
                        // distance. Plate edges at -100 and 100 with anchors at -50 and 50 give
                        // the labels 50, 100 and 50. The "0.#" format prints 37.24 as 37.2.
                        double lenTextX = standardMKPointsX[i].X - standardMKPointsX[i - 1].X;
                        text1.Text = lenTextX.ToString("0.#");
                        Canvas.SetTop(text1, standardMKPointsX[i].Y - 15 * scale);
                        // The label is centred on its segment and placed 15 × scale above the
                        // chain line.
                        Canvas.SetLeft(text1, standardMKPointsX[i].X - (lenTextX / 2) - 3 * scale);
                        canvas.Children.Add(text1);
                    }
                }
                // A line from the first point to the last joins the tick marks from getMKPoint
                // into one chain.
                var StandMKDimX = new LineGeometry(new System.Windows.Point(standardMKPointsX[0].X, standardMKPointsX[0].Y),
                    new System.Windows.Point(standardMKPointsX[standardMKPointsX.Count() - 1].X, standardMKPointsX[standardMKPointsX.Count() - 1].Y));
                myGeometryX.Children.Add(StandMKDimX);
                var standardMKDimensionsX = new System.Windows.Shapes.Path();
                standardMKDimensionsX.Stroke = System.Windows.Media.Brushes.Black;
                standardMKDimensionsX.Fill = System.Windows.Media.Brushes.Black;
                standardMKDimensionsX.StrokeThickness = strokethickness;
                if (scale > 0) { standardMKDimensionsX.StrokeThickness = strokethickness * scale; }
                standardMKDimensionsX.Data = myGeometryX;
                canvas.Children.Add(standardMKDimensionsX);

                var myGeometryZ = new GeometryGroup();
                for (int i = 0; i < standardMKPointsZ.Count(); i++)
                {
                    myGeometryZ.Children.Add(getMKPoint(standardMKPointsZ[i], 0, 0, scale));
                    if (i == 0)
                    { }
                    else
                    {
                        var text1 = new TextBlock();
                        text1.FontSize = fontsize;
                        // Rotating by 270 degrees makes the label read along the vertical chain.
                        text1.LayoutTransform = new RotateTransform(270);
                        double lenTextZ = standardMKPointsZ[i].Y - standardMKPointsZ[i - 1].Y;
                        text1.Text = lenTextZ.ToString("0.#");
                        Canvas.SetTop(text1, standardMKPointsZ[i].Y - lenTextZ / 2 - 3 * scale);
                        Canvas.SetLeft(text1, standardMKPointsZ[i].X - 15 * scale);
                        canvas.Children.Add(text1);
                    }
                }
                var StandMKDimZ = new LineGeometry(new System.Windows.Point(standardMKPointsZ[0].X, standardMKPointsZ[0].Y),
                    new System.Windows.Point(standardMKPointsZ[standardMKPointsZ.Count() - 1].X, standardMKPointsZ[standardMKPointsZ.Count() - 1].Y));
                myGeometryZ.Children.Add(StandMKDimZ);
                var standardMKDimensionsZ = new System.Windows.Shapes.Path();
                standardMKDimensionsZ.Stroke = System.Windows.Media.Brushes.Black;
                standardMKDimensionsZ.Fill = System.Windows.Media.Brushes.Black;
                standardMKDimensionsZ.StrokeThickness = strokethickness;
                if (scale > 0) { standardMKDimensionsZ.StrokeThickness = strokethickness * scale; }
                standardMKDimensionsZ.Data = myGeometryZ;
                canvas.Children.Add(standardMKDimensionsZ);


            }
            // The second chain lies 60 × scale out and holds only the outer points, so it shows
            // the overall width and height. Edges at -100 and 100 give a single label of 200.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                //Montageklammern finden und anzeigen
                double px12 = bezel + maxX + 60 * scale;
                double py13 = outSideBoard + minY - 60 * scale;


                //Montageklammern finden und anzeigen
                List<System.Windows.Point> standardMKPointsX = new List<System.Windows.Point>();
                List<System.Windows.Point> standardMKPointsZ = new List<System.Windows.Point>();
                standardMKPointsX.Add(new System.Windows.Point(minX + bezel, py13));
                standardMKPointsZ.Add(new System.Windows.Point(px12, minY + outSideBoard));

                standardMKPointsX.Add(new System.Windows.Point(maxX + bezel, py13));
                standardMKPointsZ.Add(new System.Windows.Point(px12, MaxY + outSideBoard));

                standardMKPointsX = standardMKPointsX.OrderBy(p => p.X).ToList();
                standardMKPointsZ = standardMKPointsZ.OrderBy(p => p.Y).ToList();
                var myGeometryX = new GeometryGroup();
                for (int i = 0; i < standardMKPointsX.Count(); i++)
                {
                    myGeometryX.Children.Add(getMKPoint(standardMKPointsX[i], 0, 0, scale));
                    if (i == 0)
                    { }
                    else
                    {
                        var text1 = new TextBlock();
                        text1.FontSize = fontsize;
                        double lenTextX = standardMKPointsX[i].X - standardMKPointsX[i - 1].X;
                        text1.Text = lenTextX.ToString("0.#");
                        Canvas.SetTop(text1, standardMKPointsX[i].Y - 15 * scale);
                        Canvas.SetLeft(text1, standardMKPointsX[i].X - (lenTextX / 2) - 3 * scale);
                        canvas.Children.Add(text1);
                    }
                }
                var StandMKDimX = new LineGeometry(new System.Windows.Point(standardMKPointsX[0].X, standardMKPointsX[0].Y),
                    new System.Windows.Point(standardMKPointsX[standardMKPointsX.Count() - 1].X, standardMKPointsX[standardMKPointsX.Count() - 1].Y));
                myGeometryX.Children.Add(StandMKDimX);
                var standardMKDimensionsX = new System.Windows.Shapes.Path();
                standardMKDimensionsX.Stroke = System.Windows.Media.Brushes.Black;
                standardMKDimensionsX.Fill = System.Windows.Media.Brushes.Black;
                standardMKDimensionsX.StrokeThickness = strokethickness;
                if (scale > 0) { standardMKDimensionsX.StrokeThickness = strokethickness * scale; }
                standardMKDimensionsX.Data = myGeometryX;
                canvas.Children.Add(standardMKDimensionsX);

                var myGeometryZ = new GeometryGroup();
                for (int i = 0; i < standardMKPointsZ.Count(); i++)
                {
                    myGeometryZ.Children.Add(getMKPoint(standardMKPointsZ[i], 0, 0, scale));
                    if (i == 0)
                    { }
                    else
                    {
                        var text1 = new TextBlock();
                        text1.FontSize = fontsize;
                        text1.LayoutTransform = new RotateTransform(270);
                        double lenTextZ = standardMKPointsZ[i].Y - standardMKPointsZ[i - 1].Y;
                        text1.Text = lenTextZ.ToString("0.#");
                        Canvas.SetTop(text1, standardMKPointsZ[i].Y - lenTextZ / 2 - 3 * scale);
                        Canvas.SetLeft(text1, standardMKPointsZ[i].X - 15 * scale);
                        canvas.Children.Add(text1);
                    }
                }
                var StandMKDimZ = new LineGeometry(new System.Windows.Point(standardMKPointsZ[0].X, standardMKPointsZ[0].Y),
                    new System.Windows.Point(standardMKPointsZ[standardMKPointsZ.Count() - 1].X, standardMKPointsZ[standardMKPointsZ.Count() - 1].Y));
                myGeometryZ.Children.Add(StandMKDimZ);
                var standardMKDimensionsZ = new System.Windows.Shapes.Path();
                standardMKDimensionsZ.Stroke = System.Windows.Media.Brushes.Black;
                standardMKDimensionsZ.Fill = System.Windows.Media.Brushes.Black;
                standardMKDimensionsZ.StrokeThickness = strokethickness;
                if (scale > 0) { standardMKDimensionsZ.StrokeThickness = strokethickness * scale; }
                standardMKDimensionsZ.Data = myGeometryZ;
                canvas.Children.Add(standardMKDimensionsZ);

            }
            ////////////////////////// ende der Assembly dimensions

            double wi = maxX - minX + 80 * scale;
            double he = MaxY - minY + 85 * scale;
            System.Windows.Size screenSize = new System.Windows.Size(wi, he);

            // Create a RenderTargetBitmap
            var renderTargetBitmap = new RenderTargetBitmap(1, 1, 96, 96, PixelFormats.Pbgra32); //var renderTargetBitmap, just to have a declaration
            // Each DPI value is 96 times the pixel multiplier, so the whole canvas is rendered
            // with 4, 1 or 3 pixels per unit. The int cast truncates before the multiplication: a
            // width of 250.7 gives 250 × 3 = 750 pixels at 288 dpi.
            if (scaleZeichnung < 0.25) {
                renderTargetBitmap = new RenderTargetBitmap((int)screenSize.Width * 4, (int)screenSize.Height * 4, 384, 384, PixelFormats.Pbgra32);
            }
            else if (scaleZeichnung > 10)
            {
                renderTargetBitmap = new RenderTargetBitmap((int)screenSize.Width, (int)screenSize.Height, 96, 96, PixelFormats.Pbgra32);
            }
            else
            {
                renderTargetBitmap = new RenderTargetBitmap((int)screenSize.Width*3, (int)screenSize.Height*3, 288, 288, PixelFormats.Pbgra32);
            }

            // The canvas is never shown in a window, so Measure and Arrange must run before Render
            // to give it and its children a laid-out size.
            canvas.Measure(screenSize);
            canvas.Arrange(new Rect(screenSize));
            renderTargetBitmap.Render(canvas);

            byte[] imageBytes = new byte[1024];
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            // The rendered bitmap is wrapped as a single PNG frame.
            encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
            if (schrottversion)
            {
                using (var outStream = File.Create(MainWindow.mainViewModel.TempDateiPfad + "\\Lastfall" + lf + ".bmp"))
                {
                    encoder.Save(outStream);
                }
            }
            else
            {
                // The PNG is encoded into memory and copied out with ToArray. This replaces the
                // initial 1024-byte buffer.
                using (var outStream = new MemoryStream())
                {
                    encoder.Save(outStream);
                    imageBytes = outStream.ToArray();
                }
            }
            // The bitmap is cleared only after the PNG bytes have been copied, so the returned
            // array is not affected.
            renderTargetBitmap.Clear();
            renderTargetBitmap = null;

            return imageBytes;
        }
    }
}
