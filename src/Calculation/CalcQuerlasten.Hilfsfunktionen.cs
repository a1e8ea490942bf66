/*
 * Shared helpers for the shear calculation: a point-in-polygon test that multiplies a sign over
 * each edge of the closed outline, an in-place union of dowel lists, and a text dump of
 * intermediate results that runs only when ZwischenwerteChecked is set. The static mvm and ivm
 * hold the view models present when the type is initialized and are not refreshed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.Views;
using AnchorDesign.View.ViewModels;



namespace AnchorDesign.Calculation
{
    public abstract partial class CalcQuerlasten
    {
		#region VariablenVL

		static MainViewModel mvm = MainWindow.mainViewModel;
		static InputViewModel ivm = MainWindow.mainViewModel.InputViewModel;

		#endregion

		#region Methoden

		//Methode zur Bestimmung ob ein Punkt innerhalb einer Liste von Punkten liegt


		public static bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
		{
			// Starts at -1 (outside). Each edge crossed by the ray from the point toward +X
			// multiplies it by -1, and a boundary hit multiplies it by 0. So one crossing gives 1,
			// two give -1, and any boundary hit pins the result at 0. The appended copy of
			// points[0] closes the last edge, and an empty list throws at points[0].
			double windungsZahl = -1; //Ergibt 1 wenn der Punkt voll liegt und 0 wenn der Punkt auf einer Grenzlinie liegt, -1 wenn er nicht liegt
			List<Point2D> l = new List<Point2D>();
			l.AddRange(points);
			l.Add(points[0]);
			for (int i = 0; i < l.Count - 1; i++)
				windungsZahl = windungsZahl * ContainsPoint2DInternal(Point2D, l[i], l[i + 1]);
			return windungsZahl >= 0;
		}

		/// <summary>
		/// Returns -1 when the ray from A toward +X crosses edge B–C, 0 when A lies on the edge,
		/// and 1 otherwise.
		/// </summary>
		private static int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C) 
		{
			if (A.Y.Equals(B.Y) && A.Y.Equals(C.Y))
			{
				if ((B.X <= A.X && A.X <= C.X) || (C.X <= A.X && A.X <= B.X)) return 0;
				return 1;
			}

			if (B.Y > C.Y)
			{
				Point2D temp = B;
				B = C;
				C = temp;
			}
			// After the swap B is the lower end, and A on that vertex counts as boundary. The
			// half-open span B.Y < A.Y <= C.Y counts an edge only when it reaches A's height, so a
			// vertex shared by two edges is counted once.
			if (A.Y.Equals(B.Y) && A.X.Equals(B.X)) return 0;
			if ((A.Y <= B.Y) || (A.Y > C.Y)) return 1;
			// Cross product sign: for B=(0,0), C=(0,2) and A=(-1,1), det = 1·1 - (-1)·1 = 2 > 0,
			// so A lies left of the edge and the ray crosses it. det = 0 puts A on the edge.
			double det = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);
			if (det > 0) return -1;
			if (det < 0) return 1;
			return 0;
		}


      

        private static List<View.Duebel> myUnion(List<View.Duebel> ausgangsListe, List<View.Duebel> vergleich)
        {
            // A null or empty start list is replaced by vergleich itself, not a copy. Otherwise,
            // items of vergleich that Contains does not find are appended to ausgangsListe in
            // place.
            if (ausgangsListe == null ||ausgangsListe.Count() == 0)
            {
                ausgangsListe  = vergleich;
                return ausgangsListe;
            }
            for (int i = 0; i < vergleich.Count(); i++)
            {
                if (!ausgangsListe.Contains(vergleich[i]))
                {
                    ausgangsListe.Add(vergleich[i]);
                }
            }
            return ausgangsListe;
        }

       

        #endregion

        private static void saveDetails(string text, string datei)
        {
            if (MainWindow.mainViewModel.ZwischenwerteChecked == true)
            {
                
                string ValidationPfad = datei;
                if ((mvm.ValidationDateiPfad) != "")
                {
                    if (!System.IO.Directory.Exists(mvm.ValidationDateiPfad))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(mvm.ValidationDateiPfad);
                        }
                        catch (Exception)
                        {
                            string win = "Fehler";
                            View.Views.CustomMessageBox.CustomMessageBox.Show("Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.", win, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                    }
                }
                else
                {
                    string win = "Fehler";
                    View.Views.CustomMessageBox.CustomMessageBox.Show("Dateipfad angeben", win, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                if (mvm.ValidationDateiName != "")
                {
                    
                    ValidationPfad = mvm.ValidationDateiName;
                    if (ValidationPfad.Contains("\n"))
                    {
                        ValidationPfad = ValidationPfad.Replace("\n", "");
                    }

                    if (ValidationPfad.Contains(".xlsx"))
                    {
                        ValidationPfad = ValidationPfad.Replace(".xlsx", "");
                    }
                    ValidationPfad += datei;
                    
                }
             
                // With ValidationDateiName "Projekt.xlsx" and datei "_LF1.txt", the file becomes
                // "Projekt_LF1.txt". Without a name the file is datei alone. CreateText replaces
                // an existing file.
                System.IO.StreamWriter sw = System.IO.File.CreateText(MainWindow.mainViewModel.ValidationDateiPfad + "\\" + ValidationPfad);
                sw.WriteLine(text);
                sw.Close();
            }
           
        }
    }
}
