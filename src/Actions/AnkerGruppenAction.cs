/*
 * Switches the anchor group held in the static MainWindow.mainViewModel, either to the group whose
 * ID arrives as the command parameter or, for parameter 1, to the next direction of the current
 * group. In that second case the spacing lists and hole grid are first turned a quarter turn. The
 * target group is taken from AppStatics.AnkerGruppenListe, and its column and row counts (AnzSx,
 * AnzSy) decide which spacing panels are shown and how Achsabstaende_sx and Achsabstaende_sy are
 * rebuilt. The round group instead derives spacings and holes from points on a circle through
 * setAnkerlayout and createAnchorCircle. Afterwards the spacing totals are summed, and then
 * AnkerPosAction and VerankerungstiefeAction run on that finished state.
 */
using AnchorDesign.Backend;
using AnchorDesign.Statics;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Point = System.Windows.Point;

namespace AnchorDesign.Actions
{
	public class AnkerGruppenAction : ICommand
	{
		public AnkergruppenEditorViewModel viewModel;

		public event EventHandler	                    CanExecuteChanged;

		/// <summary>
		/// The command is enabled for every parameter; Execute itself ignores parameters that are
		/// null or do not parse as integers.
		/// </summary>
		public bool	CanExecute(object parameter)
        {
            return true;
        }

		public void	Execute(object parameter)
		{
			if (parameter == null)
			{
				return;
			}
			// The parameter is turned into text before parsing, so a boxed int and a numeric
			// string both work; anything else, such as "abc", makes the command do nothing.
			var id = -1;
			try
			{
				id = int.Parse("" + parameter);
			}
			catch (Exception)
			{
				return;
			}

			int lastID;

            // Parameter 1 is not looked up as a group ID but means rotating the current group: the
            // target ID is derived from the current one, and spacings and holes are turned before
            // the lookup below.
            if (id == 1)
            {
	            id = MainWindow.mainViewModel.InputViewModel
		            .SelectedAnkerGruppe.ID;
                // ID n becomes n + 1 while Direction is below 4; from Direction 4 or more it
                // becomes n - 3.
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe
                    .Direction < 4)
                {
                    id = id + 1;
                }
                else
                {
                    id = id - 3;
                }

                // For the round group the user angle advances by WinkelText, which setAnkerlayout
                // sets to half a sector angle (22.5 for 8 anchors).
                if (MainWindow.mainViewModel.RundeAnkergruppeVisible == Visibility.Visible)
                {
                    MainWindow.mainViewModel.InputViewModel.WinkelUser = MainWindow.mainViewModel.InputViewModel.WinkelUser + MainWindow.mainViewModel.WinkelText;
                }

                // A copy of the old y spacings is needed because the sy collection is cleared and
                // refilled with the x spacings before the old y values are read back.
                var y1 = new ObservableCollection<double>(MainWindow.mainViewModel.InputViewModel
	                .Achsabstaende_sy);

				MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Clear();

                for (int i = 0;
                    i < MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count();
                    i++)
                {
                    MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy
                        .Add(MainWindow.mainViewModel.InputViewModel.
                            Achsabstaende_sx[i]);
                }

                // The new x spacings are 0 followed by the old y spacings in reverse order,
                // skipping the old leading entry; e.g. sx [0, 50, 60] and sy [0, 70, 80] become sy
                // [0, 50, 60] and sx [0, 80, 70].
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Clear();
                MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(0);

                for (var i = y1.Count() - 1; i > 0;
                    i--)
                {
                    MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.
                        Add(y1[i]);
                }

                // xt and yt end as the highest column and row index among the holes; because both
                // start at 0, an empty hole list still gives a single grid cell.
                var xt = 0;
                var yt = 0;

                var pPositions = new List<Point>();
                foreach (var t in MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)
                {
                    if (t.AchsX > xt)
                    {
                        xt = t.AchsX;
                    }

                    if (t.AchsY > yt)
                    {
                        yt = t.AchsY;
                    }

                    pPositions.Add(new Point(t.AchsX, t.AchsY));
                }
                // Lists every grid cell row by row, so cell (x, y) sits at index y * (xt + 1) + x.
                var pSortedPositions = new List<Point>();
                for (var i = 0; i <= yt; i++)
                {
	                for (var u = 0;
		                u <= xt;
		                u++)
	                {
		                pSortedPositions.Add(new Point(u, i));
	                }
                }

                // order[k] is the grid index of hole k, so each hole can later be given the
                // rotated cell stored at that same index.
                var order = new List<int>();
                for (var i = 0; i < pPositions.Count(); i++)
                {
	                for (var p1 = 0;
		                p1 < pSortedPositions.Count();
		                p1++)
	                {
		                if (pSortedPositions[p1].Equals(pPositions[i]))
		                {
							order.Add(p1);
		                }
	                }
                }

                var x2 = new List<double>();
                var y2 = new List<double>();
                for (var i = 0; i < pSortedPositions.Count; i++)
                {
	                x2.Add(pSortedPositions[i].X);
	                y2.Add(pSortedPositions[i].Y);
                }

                // The grid is refilled so that index k holds (y2[N-1-k], x2[k]); since the last
                // cell is (xt, yt), this equals (yt - y, x) for the old cell (x, y). Example with
                // xt = 1 and yt = 2: old (0, 0) becomes (2, 0) and old (1, 2) becomes (0, 1).
                pSortedPositions.Clear();
                var o = 0;
                for (var i = y2.Count() - 1;
                    i >= 0;
                    i--)
                {
                    pSortedPositions.Add(new Point(y2[i], x2[o]));
                    o++;
                }

                // When each hole lies on exactly one grid cell, order has one entry per hole in
                // Loecher order, so order[o1] points to the rotated cell of hole o1.
                for (var o1 = 0; o1 < MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count;
	                o1++)
                {
	                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[o1].AchsX = (int)pSortedPositions[order[o1]].X;
	                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[o1].AchsY = (int)pSortedPositions[order[o1]].Y;
                }

                // After the turn the counts swap: the old highest row index becomes the column
                // count and the old highest column index the row count.
                MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe
	                .AnzSx = yt;
	            MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSy = xt;
            }

            // All spacing panels and text boxes start hidden and both labels return to their
            // default resources; the switches on the new group's counts below show only what they
            // need.
            MainWindow.mainViewModel.AchsabstaendeVisible =
                Visibility.Collapsed;
            MainWindow.mainViewModel.PanelS1Visible =
                Visibility.Collapsed;
            MainWindow.mainViewModel.PanelS2Visible =
                Visibility.Collapsed;

            MainWindow.mainViewModel.AchsSx1TextVisible =
                Visibility.Collapsed;
            MainWindow.mainViewModel.AchsSx2TextVisible =
                Visibility.Collapsed;
            MainWindow.mainViewModel.AchsSy1TextVisible =
                Visibility.Collapsed;
            MainWindow.mainViewModel.AchsSy2TextVisible =
                Visibility.Collapsed;

            MainWindow.mainViewModel.LabelAchsSx1 =
                Application
                    .Current
                    .FindResource("Achsabstand_sx")
                    .ToString();
            MainWindow.mainViewModel.LabelAchsSy1 =
                Application
                    .Current
                    .FindResource("Achsabstand_sy")
                    .ToString();
            // lastID keeps the group selected before the switch, so the round-group branch can
            // tell whether it is being entered anew.
            lastID = MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID;

            // Linear search for the target ID; a new AnkerGruppe is built from the first matching
            // entry and the loop ends there. With no match the selected group and the spacing
            // lists stay as they were.
            for (var j = 0;
                j < AppStatics.AnkerGruppenListe.Count;
                j++)
            {
	            if (id !=
	                AppStatics.AnkerGruppenListe.ElementAt(j).ID)
	            {
		            continue;
	            }

	            MainWindow.mainViewModel.InputViewModel.
		            SelectedAnkerGruppe =
		            new AnkerGruppe(
			            AppStatics.AnkerGruppenListe.ElementAt(j));

	            // checkLL is the fourth character of the ID read as a digit, e.g. 0 for 18301. An
	            // ID shorter than four characters ends the command here, after the new group is
	            // already selected but before the sums and follow-up actions run.
	            var checkLL = 0;
	            try
	            {
		            checkLL = int.Parse(
			            "" + id.ToString().ToArray()[3]);
	            }
	            catch (Exception)
	            {
		            return;
	            }

	            // The round-group panel is hidden and the angle text reset to 90 by default; only
	            // the 18301 branch shows the panel again.
	            MainWindow.mainViewModel.RundeAnkergruppeVisible =
		            Visibility.Collapsed;
	            MainWindow.mainViewModel.WinkelText = 90;

	            // ID 90000 gets no standard handling: the loop ends before any spacing rebuild, so
	            // the lists from before the switch remain.
	            if (MainWindow.mainViewModel.InputViewModel.
		            SelectedAnkerGruppe.ID == 90000)
	            {
		            MainWindow.mainViewModel.StdAnkergruppe =
			            false;
		            MainWindow.mainViewModel.WinkelText =
			            90;
		            break;
	            }

	            if (MainWindow.mainViewModel.InputViewModel.
		            SelectedAnkerGruppe.ID == 18301)
	            {
		            MainWindow.mainViewModel.StdAnkergruppe =
			            false;
		            // The diameter is only recomputed when switching into this group from another
		            // one, so re-selecting it keeps the current DurchmesserText.
		            if (lastID !=
		                18301)
		            {
			            if (MainWindow.mainViewModel
				            .InputViewModel
				            .SelectedAnkerPlatte.Id != 60000)
			            {
				            // Unless plate 60000 is selected, the diameter is the smaller plate
				            // dimension minus 2.4 times DurchmesserRundloch, rounded to one
				            // decimal; e.g. Dimx 300, Dimy 250, DurchmesserRundloch 22 give 250 -
				            // 52.8 = 197.2.
				            MainWindow.mainViewModel
					            .InputViewModel.
					            DurchmesserText =
					            Math.Round(
						            Math.Min(
							            MainWindow
								            .mainViewModel
								            .InputViewModel
								            .DimxText,
							            MainWindow
								            .mainViewModel
								            .InputViewModel
								            .DimyText) -
						            MainWindow.mainViewModel
							            .DurchmesserRundloch *
						            2.4, 1);
			            }
			            else
			            {
				            // For plate 60000 it is the mean of both dimensions: (300 - 250) / 2 +
				            // 250 = 275.
				            MainWindow.mainViewModel
					            .InputViewModel.
					            DurchmesserText =
					            Math.Round((MainWindow
						                        .mainViewModel
						                        .InputViewModel
						                        .DimxText -
					                        MainWindow
						                        .mainViewModel
						                        .InputViewModel
						                        .DimyText) /
				                        2 +
				                        MainWindow
					                        .mainViewModel
					                        .InputViewModel
					                        .DimyText,
						            1);
			            }
		            }

		            MainWindow.mainViewModel.RundeAnkergruppeVisible =
			            Visibility.Visible;
		            // The user angle restarts at 0 and arrangement 1 is set before setAnkerlayout
		            // builds spacings, counts and holes from the circle; the count switches below
		            // are not reached for this group.
		            MainWindow.mainViewModel.InputViewModel.
			            WinkelUser = 0;
		            MainWindow.mainViewModel.InputViewModel.
			            SelectedAnkeranordnung = 1;
		            setAnkerlayout();
		            break;
	            }

	            // Arrangement 2 is reset to 0 for every standard group, so the edge swap near the
	            // end can only happen when the loop stops before this line or finds no match.
	            if (MainWindow.mainViewModel.InputViewModel.
		                SelectedAnkeranordnung ==
	                2)
	            {
		            MainWindow.mainViewModel.InputViewModel.
			            SelectedAnkeranordnung = 0;
	            }

	            // A nonzero fourth ID digit shows the Langloch text box; 0 hides it.
	            if (checkLL > 0)
	            {
		            MainWindow.mainViewModel.LanglochTbVisible =
			            Visibility.Visible;
	            }
	            else
	            {
		            MainWindow.mainViewModel.LanglochTbVisible =
			            Visibility.Collapsed;
	            }

	            // The LL gap settings are taken over from the general gap settings each time a
	            // standard group is chosen.
	            MainWindow.mainViewModel.InputViewModel.
			            GapLLfilled =
		            MainWindow.mainViewModel.InputViewModel.
			            GapFilled;
	            MainWindow.mainViewModel.FilledLLEnabled =
		            MainWindow.mainViewModel.InputViewModel.
			            GapFilledChecked;

	            MainWindow.mainViewModel.StdAnkergruppe =
		            true;

	            // sx and sy are the new group's column and row spacing counts. Each switch
	            // rebuilds its list as a leading 0 plus one entry per spacing, keeping a current
	            // value of 35 or more and using 50 otherwise. Counts other than 0, 1 or 2 leave
	            // the list and panels as set above.
	            var sx = MainWindow.mainViewModel.InputViewModel.
		            SelectedAnkerGruppe.AnzSx;
	            var sy = MainWindow.mainViewModel.InputViewModel.
		            SelectedAnkerGruppe.AnzSy;

	            switch (sx)
	            {
		            case 0:
			            MainWindow.mainViewModel.InputViewModel.
				            Achsabstaende_sx =
				            new ObservableCollection<double>
				            {
					            0
				            };
			            break;
		            case 1:
		            {
			            MainWindow.mainViewModel.AchsabstaendeVisible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.PanelS1Visible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.AchsSx1TextVisible =
				            Visibility.Visible;

			            var dim1 = 0.0;
			            // Example: current sx [0, 20] gives [0, 50], [0, 80] stays [0, 80], and a
			            // list holding only [0] gives [0, 50]. In the rotation path the lists were
			            // swapped above, so the rotated values carry over here.
			            if (MainWindow.mainViewModel.InputViewModel.
				                Achsabstaende_sx.Count >= 2)
			            {
				            if (MainWindow.mainViewModel.InputViewModel.
					                Achsabstaende_sx[1] <
				                35)
				            {
					            dim1 = 50;
				            }
				            else
				            {
					            dim1 =
						            MainWindow
							            .mainViewModel.
							            InputViewModel.
							            Achsabstaende_sx[
								            1];
				            }
			            }
			            else
			            {
				            dim1 = 50;
			            }

			            MainWindow.mainViewModel.InputViewModel.
				            Achsabstaende_sx =
				            new ObservableCollection<double>
				            {
					            0,
					            dim1
				            };
			            break;
		            }
		            case 2:
		            {
			            MainWindow.mainViewModel.AchsabstaendeVisible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.PanelS1Visible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.PanelS2Visible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.AchsSx1TextVisible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.AchsSx2TextVisible =
				            Visibility.Visible;
			            // Two column spacings also switch the first x label to another resource
			            // key; the label reset before the loop restores the default for the next
			            // group.
			            MainWindow.mainViewModel.LabelAchsSx1 =
				            Application
					            .Current
					            .FindResource(
						            "Achsabstand_sx-")
					            .ToString();

			            var dim1 = 0.0;
			            var dim2 = 0.0;
			            if (MainWindow.mainViewModel.InputViewModel.
				                Achsabstaende_sx.Count >= 3)
			            {
				            if (MainWindow.mainViewModel.InputViewModel.
					                Achsabstaende_sx[1]
				                <
				                35)
				            {
					            dim1 = 50;
				            }
				            else
				            {
					            dim1 =
						            MainWindow
							            .mainViewModel
							            .InputViewModel
							            .Achsabstaende_sx
							            [1];
				            }

				            if (MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[2] <
				                35)
				            {
					            dim2 = 50;
				            }
				            else
				            {
					            dim2 =
						            MainWindow
							            .mainViewModel.
							            InputViewModel.
							            Achsabstaende_sx[
								            2];
				            }
			            }
			            else
			            {
				            dim1 = 50;
				            dim2 = 50;
			            }

			            MainWindow.mainViewModel.InputViewModel.
				            Achsabstaende_sx =
				            new ObservableCollection<double>
				            {
					            0,
					            dim1,
					            dim2
				            };
			            break;
		            }
	            }

	            // The rows follow the same rules as the columns: leading 0, values below 35
	            // replaced by 50, missing values filled with 50.
	            switch (sy)
	            {
		            case 0:
			            MainWindow.mainViewModel.InputViewModel.
				            Achsabstaende_sy =
				            new ObservableCollection<double>
				            {
					            0
				            };
			            break;
		            case 1:
		            {
			            MainWindow.mainViewModel.AchsabstaendeVisible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.PanelS1Visible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.AchsSy1TextVisible =
				            Visibility.Visible;

			            var dim1 = 0.0;
			            if (MainWindow.mainViewModel.InputViewModel.
				                Achsabstaende_sy.Count >= 2)
			            {
				            if (MainWindow.mainViewModel.InputViewModel.
					                Achsabstaende_sy[1] <
				                35)
				            {
					            dim1 = 50;
				            }
				            else
				            {
					            dim1 =
						            MainWindow
							            .mainViewModel.
							            InputViewModel.
							            Achsabstaende_sy[
								            1];
				            }
			            }
			            else
			            {
				            dim1 = 50;
			            }

			            MainWindow.mainViewModel.InputViewModel.
				            Achsabstaende_sy =
				            new ObservableCollection<double>
				            {
					            0,
					            dim1
				            };
			            break;
		            }
		            case 2:
		            {
			            MainWindow.mainViewModel.AchsabstaendeVisible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.PanelS1Visible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.PanelS2Visible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.AchsSy1TextVisible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.AchsSy2TextVisible =
				            Visibility.Visible;
			            MainWindow.mainViewModel.LabelAchsSy1 =
				            Application
					            .Current
					            .FindResource(
						            "Achsabstand_sy+")
					            .ToString();
			            var dim1 = 0.0;
			            var dim2 = 0.0;
			            if (MainWindow.mainViewModel.InputViewModel.
				                Achsabstaende_sy.Count >= 3)
			            {
				            if (MainWindow.mainViewModel.InputViewModel.
					                Achsabstaende_sy[1]
				                <
				                35)
				            {
					            dim1 = 50;
				            }
				            else
				            {
					            dim1 =
						            MainWindow
							            .mainViewModel
							            .InputViewModel
							            .Achsabstaende_sy
							            [1];
				            }

				            if (MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[2] <
				                35)
				            {
					            dim2 = 50;
				            }
				            else
				            {
					            dim2 =
						            MainWindow
							            .mainViewModel.
							            InputViewModel.
							            Achsabstaende_sy[
								            2];
				            }
			            }
			            else
			            {
				            dim1 = 50;
				            dim2 = 50;
			            }

			            MainWindow.mainViewModel.InputViewModel.
				            Achsabstaende_sy =
				            new ObservableCollection<double>
				            {
					            0,
					            dim1,
					            dim2
				            };
			            break;
		            }
	            }

	            break;
            }

            // The totals are summed over whichever lists resulted, including those from
            // setAnkerlayout; e.g. [0, 50, 60] gives SummeAchsX 110.
            MainWindow.mainViewModel.SummeAchsX = 0;

            for (var j = 0;
                j < MainWindow.mainViewModel.InputViewModel.
	                Achsabstaende_sx.Count;
                j++)
            {
	            MainWindow.mainViewModel.SummeAchsX =
		            MainWindow.mainViewModel.SummeAchsX +
		            MainWindow.mainViewModel.InputViewModel.
			            Achsabstaende_sx[j];
            }

            MainWindow.mainViewModel.SummeAchsY = 0;

            for (var j = 0;
                j < MainWindow.mainViewModel.InputViewModel.
	                Achsabstaende_sy.Count;
                j++)
            {
	            MainWindow.mainViewModel.SummeAchsY =
		            MainWindow.mainViewModel.SummeAchsY +
		            MainWindow.mainViewModel.InputViewModel.
			            Achsabstaende_sy[j];
            }

            // The check compares the parameter text, so "01" rotates above (it parses to 1) but
            // does not reach this swap. The swap moves the x-negative edge into y-positive and the
            // old y-negative edge into x-negative, and turns both auto flags off.
            if ("" + parameter == "1" &&
                MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
	            var ss = MainWindow.mainViewModel.InputViewModel.
		            Rand_lyNegText;
	            MainWindow.mainViewModel.Randly_auto =
		            false;
	            MainWindow.mainViewModel.InputViewModel.
		            Rand_lyPosText =
		            MainWindow.mainViewModel.InputViewModel.
			            Rand_lxNegText;
	            MainWindow.mainViewModel.Randlx_auto =
		            false;
	            MainWindow.mainViewModel.InputViewModel.
		            Rand_lxNegText = ss;
            }
            else
            {
	            // In every other case AnkerPosAction runs for x and then for y instead of the
	            // swap.
	            new AnkerPosAction().Execute("x");
	            new AnkerPosAction().Execute("y");
            }

            // VerankerungstiefeAction runs last on every path that gets this far, after spacings,
            // sums and edges are set.
            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Places sectorAnzahl points evenly on a circle of the given diameter around the origin;
        /// 0.017453292519943295 is π/180 and turns degrees into radians. Point i sits at anK * i -
        /// 90 + winkel degrees, X from the sine and Y from the cosine, so with winkel 0 the first
        /// point is (-r, 0).
        /// </summary>
        private static List<Point2D>
			createAnchorCircle(double circleDurchmesser,
				double sectorAnzahl, double winkel)
		{
			var positionsliste = new List<Point2D>();
			double posX, posY;
			var radius = circleDurchmesser / 2;
			var anK = 360 / sectorAnzahl;

			for (var i = 0; i < sectorAnzahl; i++)
			{
				// Example: diameter 200, 4 sectors, winkel 45 give (-70.71, 70.71), (70.71,
				// 70.71), (70.71, -70.71) and (-70.71, -70.71).
				posY = radius *
					Math.Cos(0.017453292519943295 *
					         (anK * i - 90 + winkel));
				posX = radius *
				       Math.Sin(0.017453292519943295 *
				                (anK * i - 90 +
				                 winkel));
				positionsliste.Add(new Point2D(posX, posY));
			}

			return positionsliste;
		}

		/// <summary>
		/// Rebuilds the selected group's spacings, counts and holes from a circle of AnzAnker
		/// anchors with diameter DurchmesserText, turned by WinkelUser degrees.
		/// </summary>
		private void setAnkerlayout()
		{
			// A count of 0 falls back to 8 anchors, which also keeps the divisions below from
			// producing infinity.
			if (MainWindow.mainViewModel.InputViewModel.AnzAnker == 0)
			{
				MainWindow.mainViewModel.InputViewModel.AnzAnker = 8;
			}

			// WinkelText becomes half a sector, e.g. 360 / 8 / 2 = 22.5; Execute adds it to
			// WinkelUser when the round group is rotated.
			MainWindow.mainViewModel.WinkelText =
				360.0 /
				MainWindow.mainViewModel.InputViewModel.AnzAnker /
				2.0;
			var list = new List<Point2D>();
			list = createAnchorCircle(MainWindow.mainViewModel.InputViewModel.DurchmesserText,
				MainWindow.mainViewModel.InputViewModel.AnzAnker,
				MainWindow.mainViewModel.InputViewModel.WinkelUser);

			// X values are rounded to 5 decimals before grouping, so coordinates that differ only
			// by floating-point noise (such as sin 180° times the radius) fall into one column;
			// columns are sorted left to right.
			var sx = list.GroupBy(g => Math.Round(g.X, 5))
				.OrderBy(og => og.Key);

			MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx =
				new ObservableCollection<double> { 0 };
			// Spacings are the differences between neighbouring columns after a leading 0.
			// Example: 8 anchors, diameter 200, angle 0 give columns -100, -70.71, 0, 70.71, 100
			// and spacings [0, 29.29, 70.71, 70.71, 29.29].
			for (var i = 0; i < sx.Count() - 1; i++)
			{
				var abst = sx.ElementAt(i + 1).Key -
				           sx.ElementAt(i).Key;
				MainWindow.mainViewModel.InputViewModel.Achsabstaende_sx
					.Add(abst);
			}

			// Rows are sorted from the largest Y downward, so each spacing is the upper value
			// minus the lower one and stays positive.
			var sy = list.GroupBy(g => Math.Round(g.Y, 5))
				.OrderByDescending(og => og.Key);
			MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy =
				new ObservableCollection<double> { 0 };
			for (var i = 0; i < sy.Count() - 1; i++)
			{
				var abst = sy.ElementAt(i).Key -
				           sy.ElementAt(i + 1).Key;
				MainWindow.mainViewModel.InputViewModel.Achsabstaende_sy
					.Add(abst);
			}

			// The counts equal the number of spacings, e.g. 4 columns and 4 rows in the 8-anchor
			// example.
			MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe
				.AnzSx =
				MainWindow.mainViewModel.InputViewModel
					.Achsabstaende_sx.Count() - 1;
			MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe
				.AnzSy =
				MainWindow.mainViewModel.InputViewModel
					.Achsabstaende_sy.Count() - 1;

			// The hole list is replaced outright, one Loch per circle point.
			MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe
					.Loecher =
				new List<Loch>();

			foreach (var item in list)
			{
				// Each point's column and row index is found by matching its rounded coordinate
				// against the group keys. Because the grouping used the same rounding, an exact
				// match exists; row 0 is the topmost row.
				var indexArrayX = 0;
				for (var i = 0; i < sx.Count(); i++)
				{
					if (sx.ElementAt(i).Key.Equals(Math.Round(item.X, 5)))
					{
						indexArrayX = i;
						break;
					}
				}

				var indexArrayY = 0;
				for (var i = 0; i < sy.Count(); i++)
				{
					if (sy.ElementAt(i).Key.Equals(Math.Round(item.Y, 5)))
					{
						indexArrayY = i;
						break;
					}
				}

				// Y is stored negated, so the topmost row, with index 0, gets the smallest stored
				// value; the row index is passed before the column index.
				MainWindow.mainViewModel
					.InputViewModel.SelectedAnkerGruppe
					.Loecher.Add(new Loch(new LochDim(1, 1, true),
						new LochDim(
							1, 1, true), (LochDim)null,
						item.X,
						-1 * item.Y, indexArrayY, indexArrayX));
			}
		}
		/// <summary>
		/// True when the two values differ by at most 1e-11 in either direction, bounds included;
		/// e.g. 1.0 and 1.0 + 5e-12 count as equal, while 1.0 and 1.0 + 2e-11 do not.
		/// </summary>
		private static bool dEquals(double d1, double d2)
		{
			double epsilon = 1e-11;
			if (d1 <= d2 + epsilon && d1 >= d2 - epsilon)
			{
				return true;
			}
			return false;
		}
	}
}
