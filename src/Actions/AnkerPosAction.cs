/*
 * Computes the anchor edge distances (negative and positive side, per axis) in the static
 * MainWindow.mainViewModel and its InputViewModel when the command runs with parameter "x" or "y".
 * With arrangement 2 it keeps whichever side is marked fixed and derives the other from the plate
 * dimension minus the summed axis spacing. Otherwise it derives a distance from the plate shape
 * chosen by plate Id, shifts it by the hole-group offset for arrangement 1, and writes both sides.
 * The arrangement-2 path shows the edge-distance inputs and the other path collapses them.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace AnchorDesign.Actions
{
	public class AnkerPosAction : ICommand
	{
		#region ICommand Members
		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Always true, so the command is always enabled.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// parameter is cast to string and compared with "x" and "y". A non-string throws on the
		/// cast and null throws on Equals. Any other string leaves both axes untouched, but the
		/// visibility is still set.
		/// </summary>
		public void Execute(object parameter)
		{
			if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2) 
			{
				// Bestimmung Randabstand x

				if (!MainWindow.mainViewModel.Rand_lxNegFixed && !MainWindow.mainViewModel.Rand_lxPosFixed)
                {
					// summe negative und positive abstände nicht fix
					MainWindow.mainViewModel.Rand_lxNegFixed = true;
				}
				// If neither y side is fixed, the positive side becomes fixed, while x defaults to
				// the negative side. This guarantees that one side per axis is fixed before the
				// remainder is computed.
				if (!MainWindow.mainViewModel.Rand_lyPosFixed && !MainWindow.mainViewModel.Rand_lyNegFixed)
				{
					MainWindow.mainViewModel.Rand_lyPosFixed = true;
				}
				if (((string)parameter).Equals("x"))
				{
					if (MainWindow.mainViewModel.Rand_lxNegFixed)
					{
						MainWindow.mainViewModel.Randlx_auto = true;
						// Free side = plate dimension minus sum of axis spacings minus fixed side,
						// rounded to 3 decimals, e.g. 300 - 200 - 40 = 60.
						MainWindow.mainViewModel.InputViewModel.Rand_lxPosText = Math.Round(MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsX - MainWindow.mainViewModel.InputViewModel.Rand_lxNegText, 3);
					}
					// If both sides are flagged fixed, both branches run in turn, and the second
					// uses the value the first just wrote.
					if (MainWindow.mainViewModel.Rand_lxPosFixed)
					{
						MainWindow.mainViewModel.Randlx_auto = true;
						MainWindow.mainViewModel.InputViewModel.Rand_lxNegText = Math.Round(MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsX - MainWindow.mainViewModel.InputViewModel.Rand_lxPosText, 3);
					}
				}
				// Bestimmung Randabstand y

				if (((string)parameter).Equals("y"))
				{
					if (MainWindow.mainViewModel.Rand_lyNegFixed)
					{
						MainWindow.mainViewModel.Randly_auto = true;
						// Plate Id 60000 takes DimxText as its y extent instead of DimyText, here
						// and in the general path below.
						if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
						{
							MainWindow.mainViewModel.InputViewModel.Rand_lyPosText = Math.Round(MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsY - MainWindow.mainViewModel.InputViewModel.Rand_lyNegText, 3);
						}
						else
						{
							MainWindow.mainViewModel.InputViewModel.Rand_lyPosText = Math.Round(MainWindow.mainViewModel.InputViewModel.DimyText - MainWindow.mainViewModel.SummeAchsY - MainWindow.mainViewModel.InputViewModel.Rand_lyNegText, 3);
						}
					}
					if (MainWindow.mainViewModel.Rand_lyPosFixed)
					{
						MainWindow.mainViewModel.Randly_auto = true;
						if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
						{
							MainWindow.mainViewModel.InputViewModel.Rand_lyNegText = Math.Round(MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsY - MainWindow.mainViewModel.InputViewModel.Rand_lyPosText, 3);
						}
						else
						{
							MainWindow.mainViewModel.InputViewModel.Rand_lyNegText = Math.Round(MainWindow.mainViewModel.InputViewModel.DimyText - MainWindow.mainViewModel.SummeAchsY - MainWindow.mainViewModel.InputViewModel.Rand_lyPosText, 3);
						}
					}
				}
                // Randlx_auto and Randly_auto stay true on this path; only the general path below
                // sets them back to false.
                MainWindow.mainViewModel.RandabstaendeVisible = System.Windows.Visibility.Visible;
				return;
			}
				

			double abstand_x = 0;
			double abstand_y = 0;
			
			// Dimension divided by √3, rounded to one decimal; the x value derives from DimyText
			// and the y value from DimxText. E.g. DimxText 173.2 gives tmp_dim_y 100.0.
			double tmp_dim_x = System.Math.Round(MainWindow.mainViewModel.InputViewModel.DimyText / System.Math.Sqrt(3), 1);
			double tmp_dim_y = System.Math.Round(MainWindow.mainViewModel.InputViewModel.DimxText / System.Math.Sqrt(3), 1);

			double dim_y;

			// The y extent depends on which dimension input is visible: round or ring inputs use
			// DimxText, the thickness input uses DimyText, and otherwise it is 0.
			if (MainWindow.mainViewModel.DimRundTbVisible == System.Windows.Visibility.Visible || MainWindow.mainViewModel.DimRingTbVisible == System.Windows.Visibility.Visible)
				dim_y = MainWindow.mainViewModel.InputViewModel.DimxText;
			else if (MainWindow.mainViewModel.DimDickeTbVisible == System.Windows.Visibility.Visible)
				dim_y = MainWindow.mainViewModel.InputViewModel.DimyText;
			else
				dim_y = 0;

			switch(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id)
			{
				case 30000: //Dreieck
					// Both distances stay 0 for this Id.
					abstand_y = 0;
					abstand_x = 0;
					break;
				case 42000: //Allseitig 45°
					abstand_y = Math.Round( tmp_dim_y -  MainWindow.mainViewModel.SummeAchsY / 2, 3);
					abstand_x = Math.Round((MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsX) / 2.0, 3);
					break;
				case 40000: //Allseitig 90°
					abstand_y = Math.Round(dim_y - tmp_dim_y - MainWindow.mainViewModel.SummeAchsY / 2, 3);
					abstand_x = Math.Round((MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsX) / 2.0, 3);
					break;
				case 43000: //Allseitig 30°-45°
					abstand_x = Math.Round(MainWindow.mainViewModel.InputViewModel.DimxText - tmp_dim_x - MainWindow.mainViewModel.SummeAchsX / 2, 3);
					abstand_y = Math.Round((dim_y - MainWindow.mainViewModel.SummeAchsY) / 2, 3);
					break;
				case 41000: //Allseitig 15°-30°
					abstand_x = Math.Round(tmp_dim_x - MainWindow.mainViewModel.SummeAchsX / 2, 3);
					abstand_y = Math.Round((dim_y - MainWindow.mainViewModel.SummeAchsY) / 2, 3);
					break;
				// Any other Id centres the axis pattern on the plate, e.g. (300 - 200) / 2 = 50 on
				// each side.
				default:
					abstand_x = Math.Round((MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsX) / 2.0, 3);
					abstand_y = Math.Round((dim_y - MainWindow.mainViewModel.SummeAchsY) / 2.0, 3);
					break;
			}

			// For arrangement 1, the mean hole position along each axis is compared with the
			// middle of the spacing pattern, and the distance is shifted by that offset.
			if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 1)
			{
				double abstand_mittig_x = 0;
				double abstand_mittig_y = 0;
				for (int i = 0; i < MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count(); i++)
				{
					double abstand_mittig_x_temp = 0;
					// A hole's coordinate is the cumulative spacing up to and including its axis
					// index, so Achsabstaende_sx needs at least AchsX + 1 entries.
					for (int j = 0; j <= MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsX; j++)
					{
						abstand_mittig_x_temp += MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[j];
					}
					abstand_mittig_x += abstand_mittig_x_temp;

					double abstand_mittig_y_temp = 0;
					for (int j = 0; j <= MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsY; j++)
					{
						abstand_mittig_y_temp += MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[j];
					}
					abstand_mittig_y += abstand_mittig_y_temp;
				}
				// E.g. sx = [0,100,100], SummeAchsX 200, holes on axes 0 and 1: the mean is
				// (0+100)/2 = 50 and the offset 50 - 100 = -50, so abstand_x grows by 50.
				abstand_mittig_x = (abstand_mittig_x / MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count());
				abstand_mittig_x = abstand_mittig_x - MainWindow.mainViewModel.SummeAchsX / 2.0;

				abstand_mittig_y = (abstand_mittig_y / MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count());
				abstand_mittig_y = abstand_mittig_y - MainWindow.mainViewModel.SummeAchsY / 2.0;

				abstand_x = abstand_x - abstand_mittig_x;
				abstand_y = abstand_y - abstand_mittig_y;
			}
			
			// On x the computed distance goes to the negative side and the remainder to the
			// positive side; on y below it is the other way round.
			if (((string)parameter).Equals("x"))
			{
				// Randlx_auto is true while both sides are written and false afterwards.
				MainWindow.mainViewModel.Randlx_auto = true;
				MainWindow.mainViewModel.InputViewModel.Rand_lxNegText = abstand_x;
				MainWindow.mainViewModel.Randlx_auto = true;
				MainWindow.mainViewModel.InputViewModel.Rand_lxPosText= Math.Round(MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsX - abstand_x, 3);
				MainWindow.mainViewModel.Randlx_auto = false;
			}

			if (((string)parameter).Equals("y"))
			{
				MainWindow.mainViewModel.Randly_auto = true;
				MainWindow.mainViewModel.InputViewModel.Rand_lyPosText = abstand_y;
				MainWindow.mainViewModel.Randly_auto = true;
				if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
				{
					MainWindow.mainViewModel.InputViewModel.Rand_lyNegText = Math.Round(MainWindow.mainViewModel.InputViewModel.DimxText - MainWindow.mainViewModel.SummeAchsY - abstand_y, 3);
				}
				else
				{
					MainWindow.mainViewModel.InputViewModel.Rand_lyNegText = Math.Round(MainWindow.mainViewModel.InputViewModel.DimyText - MainWindow.mainViewModel.SummeAchsY - abstand_y, 3);
				}
				MainWindow.mainViewModel.Randly_auto = false;
				
			}
			// The general path hides the edge-distance inputs, whereas arrangement 2 shows them.
			MainWindow.mainViewModel.RandabstaendeVisible = System.Windows.Visibility.Collapsed;
		}

		#endregion 


		/// <summary>
		/// Rounds the magnitude up to the next multiple of fixedBase and restores the sign, e.g. 23
		/// with base 5 gives 25 and -23 gives -25. A zero number or zero base is returned
		/// unchanged.
		/// </summary>
		private static double roundUp(double number, double fixedBase)
		{
			if (fixedBase != 0 && number != 0)
			{
				double temp = (number > 0 ? 1 : -1);
				number *= temp;

				number /= fixedBase;
				number = ((int)Math.Ceiling(number)) * fixedBase;
				number *= temp;
			}
			return number;
		}
	}
}
