/*
 * Switches the anchor plate shape and keeps the dimension inputs consistent with it. Execute takes
 * either a shape id, which is applied directly, or 1, which rotates the current plate: the ids
 * 40000 to 43000 are cycled, and x and y are swapped or copied. AnkerplattenformAenderung then
 * sets which dimension boxes are visible and derives the dependent dimensions. When the previous
 * shape was individual geometry (30000), it first puts default values back. Except when switching
 * to 30000, Execute then runs AnkerPosAction for x and y and VerankerungstiefeAction.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AnchorDesign.Backend;
using AnchorDesign.Statics;

namespace AnchorDesign.Actions
{
    public class AnkerplattenformAction : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Applies the view state for the shape id. alteId is the plate id before the change and
        /// only matters when it is 30000, whose dimensions were set to 0, so defaults are seeded
        /// first. SelectedAnkerPlatte must already be the plate for id, because the round and ring
        /// cases read its PlattenRadius.
        /// </summary>
        private void AnkerplattenformAenderung(int id, int alteId)
        {
            switch (id)
            {
                case 20000: //Rundform
                    MainWindow.mainViewModel.DimRundTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimXTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimYTbVisible = Visibility.Collapsed;

                    if (alteId == 30000)
                    {
                        MainWindow.mainViewModel.InputViewModel.DimxText = 200.0;
                        MainWindow.mainViewModel.InputViewModel.DimyText = 200.0;
                        MainWindow.mainViewModel.InputViewModel.DimtText = 10.0;
                    }
                    // Round plates take both x and y from the catalogue diameter, overwriting any
                    // seeded values. When coming from 30000, only the seeded thickness of 10
                    // remains. Example: PlattenRadius 150 gives x = y = 300.
                    MainWindow.mainViewModel.InputViewModel.DimyText = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenRadius * 2;
                    MainWindow.mainViewModel.InputViewModel.DimxText = MainWindow.mainViewModel.InputViewModel.DimyText;
                    break;
                case 30000: //Individuelle Geometrie
                    MainWindow.mainViewModel.DimXTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimYTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                    // Individual geometry disables anchor groups and profiles and releases all
                    // four edge fixes. This runs after Execute has enabled both, so these settings
                    // win. Dimensions start at 0, and Execute returns right after this without
                    // running AnkerPosAction.
                    MainWindow.mainViewModel.AnkergruppeEnabled = false;
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;
                    MainWindow.mainViewModel.Rand_lxNegFixed = false;
                    MainWindow.mainViewModel.Rand_lyNegFixed = false;
                    MainWindow.mainViewModel.Rand_lxPosFixed = false;
                    MainWindow.mainViewModel.Rand_lyPosFixed = false;
                    MainWindow.mainViewModel.InputViewModel.DimxText = 0.0;
                    MainWindow.mainViewModel.InputViewModel.DimyText = 0.0;
                    MainWindow.mainViewModel.InputViewModel.DimtText = 0.0;
                    new ProfilreiheAction().Execute(1000);
                    MainWindow.mainViewModel.ProfileEnabled = false;
                    new AnkerGruppenAction().Execute(11101);
                    break;
                case 40000:
                case 42000: //Sonderform Dreieck
                    MainWindow.mainViewModel.DimXTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimYTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                    if (alteId == 30000)
                    {
                        MainWindow.mainViewModel.InputViewModel.DimxText = 200.0;
                        MainWindow.mainViewModel.InputViewModel.DimtText = 10.0;
                    }
                    // Sets y to the height of an equilateral triangle with side x, rounded to 0.1.
                    // Example: x = 200 gives round(173.205, 1) = 173.2.
                    MainWindow.mainViewModel.InputViewModel.DimyText = System.Math.Round(0.5 * System.Math.Sqrt(3) * MainWindow.mainViewModel.InputViewModel.DimxText, 1);
                    break;
                case 41000:
                case 43000: //Sonderform Sechskant
                    MainWindow.mainViewModel.DimYTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimXTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;

                    if (alteId == 30000)
                    {
                        MainWindow.mainViewModel.InputViewModel.DimyText = 200.0;
                        MainWindow.mainViewModel.InputViewModel.DimtText = 10.0;
                    }
                    // Sets x to √3/2 of y, which is the ratio of the across-flats to the
                    // across-corners width of a regular hexagon. Example: y = 200 gives x = 173.2.
                    MainWindow.mainViewModel.InputViewModel.DimxText = System.Math.Round(0.5 * System.Math.Sqrt(3) * MainWindow.mainViewModel.InputViewModel.DimyText, 1);
                    break;
                case 60000://Ringform
                    MainWindow.mainViewModel.DimXTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimYTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimRingTbVisible = Visibility.Visible;

                    if (alteId == 30000)
                    {
                        MainWindow.mainViewModel.InputViewModel.DimxText = 200.0;
                        MainWindow.mainViewModel.InputViewModel.DimyText = 100.0;
                        MainWindow.mainViewModel.InputViewModel.DimtText = 10.0;
                    }

                    // Ring plates take x as the catalogue diameter and y as half of it. Example:
                    // PlattenRadius 100 gives x = 200 and y = 100.
                    MainWindow.mainViewModel.InputViewModel.DimxText = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenRadius * 2;
                    MainWindow.mainViewModel.InputViewModel.DimyText = System.Math.Round(0.5 * MainWindow.mainViewModel.InputViewModel.DimxText, 1);
                    break;
                // All other shapes keep their current x, y and thickness unless the previous shape
                // was 30000.
                default: //Rest
                    MainWindow.mainViewModel.DimXTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimYTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimDickeTbVisible = Visibility.Visible;
                    MainWindow.mainViewModel.DimRundTbVisible = Visibility.Collapsed;
                    MainWindow.mainViewModel.DimRingTbVisible = Visibility.Collapsed;
                    if (alteId == 30000)
                    {
                        MainWindow.mainViewModel.InputViewModel.DimxText = 200.0;
                        MainWindow.mainViewModel.InputViewModel.DimyText = 200.0;
                        MainWindow.mainViewModel.InputViewModel.DimtText = 10.0;
                    }
                    break;
            }
        }

        public void Execute(object parameter)
        {
            // A null or non-integer parameter is ignored and nothing changes.
            if (parameter == null)
            {
                return;
            }
            int tempId = -1;
            int tempInt = -1;
            try
            {
                tempInt = int.Parse(parameter.ToString());
            }
            catch (Exception)
            {
                return;
            }
            // A value of 1 means rotate. 40000, 41000 and 42000 step to the next id by adding
            // 1000, 43000 wraps around to 40000, and every other id stays as it is.
            if (tempInt == 1)
            {
                tempId = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id;
                if (tempId >= 40000 && tempId <= 42000)
                {
                    tempId += 1000;
                }
                else if (tempId == 43000)
                {
                    tempId = 40000;
                }

                // Selects the catalogue plate with the rotated id. If the list has no such id, the
                // selection stays unchanged.
                for (int i = 0; i < AppStatics.AnkerplattenformDataList.Count; i++)
                {
                    if (tempId == AppStatics.AnkerplattenformDataList.ElementAt(i).Id)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte = AppStatics.AnkerplattenformDataList.ElementAt(i);
                    }
                }
                // Adjusts the dimensions for the rotated plate. Ids 40000 and 42000 copy y into x,
                // ids 41000 and 43000 copy x into y, and every other shape swaps x and y. Example:
                // a default-shape plate with x 300 and y 200 ends up with x 200 and y 300. The
                // derived side is recomputed later in AnkerplattenformAenderung.
                double oldX = MainWindow.mainViewModel.InputViewModel.DimxText;

                switch (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id)
                {
                    case 40000:
                    case 42000:
                        MainWindow.mainViewModel.InputViewModel.DimxText = MainWindow.mainViewModel.InputViewModel.DimyText;
                        break;
                    case 41000:
                    case 43000:
                        MainWindow.mainViewModel.InputViewModel.DimyText = MainWindow.mainViewModel.InputViewModel.DimxText;
                        break;
                    default:
                        MainWindow.mainViewModel.InputViewModel.DimxText = MainWindow.mainViewModel.InputViewModel.DimyText;
                        MainWindow.mainViewModel.InputViewModel.DimyText = oldX;
                        break;                    
                }                
            }
            else
            {
                tempId = tempInt;
            }
            // In the rotate path this is read after the selection has already changed, so it
            // equals tempId. For a direct id it is the previous plate.
            int currentId = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id;
            MainWindow.mainViewModel.AnkergruppeEnabled = true;
            MainWindow.mainViewModel.ProfileEnabled = true;

            for (int i = 0; i < AppStatics.AnkerplattenformDataList.Count; i++)
            {

                if (tempId == AppStatics.AnkerplattenformDataList.ElementAt(i).Id)
                {
                    // Ring plates hold half the diameter in y, so y is set back to x first.
                    // Example: x 200 and y 100 become 200 × 200 before the new shape is applied.
                    if (currentId == 60000)//Wenn von RingPlatte zu einer anderen gewechselt wird.
                    {
                        MainWindow.mainViewModel.InputViewModel.DimyText = MainWindow.mainViewModel.InputViewModel.DimxText;
                    }                   
                    // The new plate has to be selected before AnkerplattenformAenderung runs,
                    // because that method reads its radius.
                    MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte = AppStatics.AnkerplattenformDataList.ElementAt(i);
                    AnkerplattenformAenderung(tempId, currentId);
                    if (tempId == 30000)
                    {
                        return;
                    }
                    // Runs AnkerPosAction for "x" and then "y", then VerankerungstiefeAction, once
                    // the dimensions of the new shape are final.
                    new AnkerPosAction().Execute("x");
                    new AnkerPosAction().Execute("y");
                    new VerankerungstiefeAction().Execute(null);
                }
            }
        }
        /// <summary>
        /// Rounds the magnitude of number up to the next multiple of fixedBase and then restores
        /// the sign, so negative values round away from zero. Example: 23 with base 5 gives 25, and
        /// -23 gives -25. A zero number or a zero base returns number unchanged.
        /// </summary>
        private static double roundUp(double number, double fixedBase)
        {
            if (fixedBase != 0 && number != 0)
            {
                double sign = number > 0 ? 1 : -1;
                number = number * sign;
                number = number / fixedBase;
                number = (int)Math.Ceiling(number) * fixedBase;
                number = number * sign;
            }
            return number;
        }
    }
}
