/*
 * Checks the plate dimensions and the four edge distances typed for a plate laid out on 30° and
 * 60° lines against minimums derived from the dowel layout, for two plate variants whose methods
 * largely mirror each other with X and Z swapped, along with the slot tests on Breite and Hoehe.
 * Each method reads the dowel list and hole sizes from mvm and the typed values and corner points
 * from ivm. It builds running maximum edge distances in three passes over the dowels and turns
 * them into minimum side lengths. Any typed value below its minimum has its field name added to
 * ListeRotMarkierteTextfelder, and every minimum is written into a tooltip string on mvm.
 */
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Linq;

namespace AnchorDesign.Calculation
{
    public abstract partial class Kontrolle
    { 
        // funktion fuer Ankerplatten-ID 40000
        private static void setMindestPlattenlaenge_40000()
        {
            // The x margins come from a 30° pass, the positive y margin from a straight pass and
            // the negative y margin from a 60° pass. Dowels are grouped by X and by Z and the
            // groups sorted by key, so First().ElementAt(0) gives a dowel in the lowest column or
            // row and Last() one in the highest. Only that dowel's key coordinate is used. At
            // least one dowel and one corner point are needed, as First and Last throw on an empty
            // sequence.
            var duebelListe_XX_Y = mvm.DuebelListe.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);
            var duebelListe_Z_XX = mvm.DuebelListe.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);
            // Corner points sorted by X and by Y: First holds the smallest coordinate and Last the
            // largest. The plate's Y is compared with a dowel's Z below, so the two are treated as
            // the same axis.
            var plattenMinMaxX = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.X);
            var plattenMinMaxY = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.Y);

            // x-Positiv x-Negativ y-Postiv y-Negativ
            // random default Min pro dübel ( wenn größer 1,2* Drmesser
            double rand_lxNegText = Math.Round(1.2 * mvm.DurchmesserRundloch, 1);
            // All four margins start at 1.2 × DurchmesserRundloch and only grow through Math.Max,
            // so this is their floor; a diameter of 10 gives 12.0 each.
            double rand_lxPosText = Math.Round(1.2 * mvm.DurchmesserRundloch, 1);
            double rand_lyPosText = Math.Round(1.2 * mvm.DurchmesserRundloch, 1);
            double rand_lyNegText = Math.Round(1.2 * mvm.DurchmesserRundloch, 1);

            // First pass: for each dowel, finds how far the plate must reach beyond the leftmost
            // and rightmost dowel columns along a 30° line.
            foreach (Duebel dueb in mvm.DuebelListe)
            {
                // set default
                double minAbstandToDuebelAchse = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                // Any non-round hole raises the base distance to 1.5 × diameter, e.g. 15 instead
                // of 12 for a diameter of 10.
                if (!dueb.Loch.LangLoch.Rund)
                {
                    minAbstandToDuebelAchse = Math.Max(minAbstandToDuebelAchse, 1.5 * mvm.DurchmesserRundloch);
                }
                // Dividing by cos 30° (about 0.866) stretches the base distance onto the slanted
                // edge, e.g. 12 / 0.866 = 13.856. The next term adds tan 30° (about 0.577) per
                // unit the dowel lies above the plate's lowest corner, e.g. 20 above gives 11.547.
                double durAbstandShiftedLischLeftUp = minAbstandToDuebelAchse / Math.Cos(30 * (Math.PI / 180));
                double durAbstandLoScheit = (1 * (dueb.MyPosition.Z - plattenMinMaxY.First().Y)) * (Math.Tan(30 * (Math.PI / 180)));
                // Equals compares the double exactly, so only a Breite of exactly 2.5 adds half of
                // LaengeLangloch minus the diameter.
                if (dueb.Loch.LangLoch.Breite.Equals(2.5))
                {
                    minAbstandToDuebelAchse = (((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5) + durAbstandShiftedLischLeftUp + durAbstandLoScheit);
                }
                else
                {
                    minAbstandToDuebelAchse = durAbstandShiftedLischLeftUp + durAbstandLoScheit;
                }

                // X of the leftmost dowel column; each dowel's needed distance is reduced by how
                // far it sits to the right of it. Example: 25.403 for a dowel on that column gives
                // 25.4, while a dowel 30 further right gives -4.6, which Math.Max discards.
                double distance = duebelListe_XX_Y.First().ElementAt(0).MyPosition.X;
                double differenzDuebelPos_duebelBodenLinks = dueb.MyPosition.X - distance;
                rand_lxNegText = Math.Max(rand_lxNegText, Math.Round(minAbstandToDuebelAchse - differenzDuebelPos_duebelBodenLinks, 1));
                // Same step against the rightmost column, giving the positive x margin.
                double differenzDuebelPos_duebelBodenRechts = duebelListe_XX_Y.Last().ElementAt(0).MyPosition.X - dueb.MyPosition.X;
                rand_lxPosText = Math.Max(rand_lxPosText, Math.Round(minAbstandToDuebelAchse - differenzDuebelPos_duebelBodenRechts, 1));
            };

            // Distances from the origin to the edges needed below and above the dowel rows, filled
            // by the next two passes and used for the side lengths.
            double benoetigteBeratungsFlaechenBreiteY = 0;
            double benoetigteBeratungsFlaechenHoeheY = 0;

            // random für positiv & negativ
            foreach (Duebel dueb in mvm.DuebelListe)
            {
                // Straight pass along Z: the base is 1.2 × diameter, becomes diameter plus half of
                // LaengeLangloch when Hoehe is 2.5, and is at least 1.5 × diameter when only
                // Breite is 2.5.
                double minAbstandToDuebelAchse = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (dueb.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    minAbstandToDuebelAchse = Math.Round((mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch), 3);
                }
                else if (dueb.Loch.LangLoch.Breite.Equals(2.5))
                {
                    minAbstandToDuebelAchse = Math.Round(Math.Max(minAbstandToDuebelAchse, 1.5 * mvm.DurchmesserRundloch), 3);
                }
                // Z of the lowest dowel row; the margin needed is the base distance minus the
                // dowel's height above that row.
                double distance = Math.Round(duebelListe_Z_XX.First().ElementAt(0).MyPosition.Z, 3);
                double differenzDuebelPos_duebelBodenUnten = Math.Round(dueb.MyPosition.Z - distance, 3);
                double Laengsrandabstand = Math.Round(dueb.MyPosition.Z - plattenMinMaxY.First().Y, 3);
                rand_lyPosText = Math.Round(Math.Max(rand_lyPosText, Math.Round(minAbstandToDuebelAchse - differenzDuebelPos_duebelBodenUnten, 1)), 3);
                // Overwritten for every dowel, but rand_lyPosText never shrinks, so after the loop
                // this holds |lowest row Z| plus the final margin, e.g. a row at -40 with margin
                // 12 gives 52.
                benoetigteBeratungsFlaechenBreiteY = Math.Round(Math.Abs(distance) + rand_lyPosText, 3);

            }
            // Third pass along a 60° line, giving the margin above the highest dowel row.
            foreach (Duebel dueb in mvm.DuebelListe)
            {
                double abstandLangseite = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!dueb.Loch.LangLoch.Rund)
                {
                    abstandLangseite = Math.Round(Math.Max(abstandLangseite, 1.5 * mvm.DurchmesserRundloch), 3);
                }
                // tan 60° is about 1.732, so a dowel 10 off the Z axis adds 17.321; with Breite
                // 2.5, half of LaengeLangloch minus the diameter is added to |X| first.
                double distanceHypLangKurz = Math.Round(Math.Abs(dueb.MyPosition.X) * Math.Tan(60 * (Math.PI / 180)), 3);
                if (dueb.Loch.LangLoch.Breite.Equals(2.5))
                {
                    distanceHypLangKurz = Math.Round((((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5) + Math.Abs(dueb.MyPosition.X)) * Math.Tan(60 * (Math.PI / 180)), 3);
                }
                // Dividing by sin 30° doubles the base distance, so a round hole of diameter 10
                // gives 24 plus the 60° offset; Hoehe 2.5 then adds the slot term.
                abstandLangseite = Math.Round(Math.Round(abstandLangseite / Math.Sin(30 * (Math.PI / 180)), 3) + (distanceHypLangKurz), 3); // default Abständer
                if (dueb.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    abstandLangseite = Math.Round((((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5) + abstandLangseite), 3); // default Abständer
                }
                // Z of the highest dowel row; each dowel's gap below it is subtracted from its
                // needed distance before the running maximum is taken.
                double distanceLoch = Math.Round(duebelListe_Z_XX.Last().ElementAt(0).MyPosition.Z, 3);
                double distanceBodenOben = Math.Round(plattenMinMaxY.Last().Y - distanceLoch, 3);
                double distanceLoBo = Math.Round(distanceLoch - dueb.MyPosition.Z, 3);
                rand_lyNegText = Math.Round(Math.Max(rand_lyNegText, Math.Round(abstandLangseite - distanceLoBo, 1)), 3);
                // After the loop this is the final rand_lyNegText plus |highest row Z|.
                benoetigteBeratungsFlaechenHoeheY = Math.Round(rand_lyNegText + Math.Abs(distanceLoch), 3);

            }
            // A typed margin strictly below its computed minimum adds that field's property name
            // to the red-marked list; equal values pass.
            if (ivm.Rand_lxNegText < rand_lxNegText)
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }
            if (ivm.Rand_lxPosText < rand_lxPosText)
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }
            if (ivm.Rand_lyPosText < rand_lyPosText)
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }
            if (ivm.Rand_lyNegText < rand_lyNegText)
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }

            // Spread between the outermost dowel columns, used only for layout 2; columns at -50
            // and 50 give 100.
            double minPlattenlaengeX = Math.Round(duebelListe_XX_Y.Last().ElementAt(0).MyPosition.X - duebelListe_XX_Y.First().ElementAt(0).MyPosition.X, 3);
            double minPlattenlaengeY = Math.Round(duebelListe_Z_XX.Last().ElementAt(0).MyPosition.Z - duebelListe_Z_XX.First().ElementAt(0).MyPosition.Z, 3);

            // Equilateral-triangle ratios: the height is 3 × the inscribed radius and 1.5 × the
            // circumscribed radius, and the side is height × 2/√3. Example: width 40 and height 60
            // give max(120, 90) = 120, then 120 × 2 / 1.732 = 138.56 goes to roundUp with step
            // 0.2.
            double minPlatteLangseite = Math.Round(Math.Max(benoetigteBeratungsFlaechenBreiteY * 3, benoetigteBeratungsFlaechenHoeheY / 2 * 3), 3);

            double minPlatteKurzseite = roundUp(((minPlatteLangseite * 2) / Math.Sqrt(3)), 0.2); ;
            // Layout 2 works the other way round: the short side is the two x margins plus the
            // column spread, and the long side follows from it, e.g. 25.4 + 100 + 25.4 = 150.8,
            // then 150.8 / 2 × 1.732 ≈ 130.6 before roundUp.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                minPlatteKurzseite = Math.Round(rand_lxNegText + minPlattenlaengeX + rand_lxPosText, 3);
                minPlatteLangseite = roundUp(((minPlatteKurzseite / 2) * Math.Sqrt(3)), 0.2);
            }
            // Each tooltip wraps a text key and the value formatted to one decimal in [txt]
            // markers, and is set whether or not the check passed.
            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rand_lxNegText.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rand_lxPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rand_lyPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rand_lyNegText.ToString("0.0") + "[/txt]";

            // DimxText is checked against the short side and DimyText against the long side, both
            // rounded to three decimals first.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(minPlatteKurzseite, 3))
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }
            if (Math.Round(ivm.DimyText, 3) < Math.Round(minPlatteLangseite, 3))
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }

            // wenn halbkreisförmig, break shear geben anderen Tooltip
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                // For a selected plate Id of 60000, a single tooltip with the larger of the two
                // lengths goes on the x field and the y tooltip is cleared.
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + Math.Max(minPlatteKurzseite, minPlatteLangseite).ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "";
            }
            else
            {
                // Compares the unrounded DimxText with the short side rounded to four decimals, so
                // a value that passed the three-decimal test above can still be added here.
                if (ivm.DimxText < Math.Round(minPlatteKurzseite, 4))
                {
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
                }
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + minPlatteKurzseite.ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + minPlatteLangseite.ToString("0.0") + "[/txt]";
            }
        }

        // funktion fuer Ankerplatten-ID 41000
        private static void setMindestPlattenlaenge_41000()
        {
            // Same scheme as the 40000 method with the axes swapped: the 30° pass sets both y
            // margins, the straight pass sets the positive x margin and the 60° pass sets the
            // negative x margin. Margins here start rounded to three decimals instead of one.
            var duebelListe_XX_Y = mvm.DuebelListe.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);

            var duebelListe_Z_XX = mvm.DuebelListe.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);
            // MinMaxX.Last() is the largest corner X, the reference for the 30° offset.
            var MinMaxX = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.X);
            var MinMaxY = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.Y);

            // x-Positiv x-Negativ y-Postiv y-Negativ
            // random default Min pro dübel ( wenn größer 1,2* Drmesser
            double rand_lxNegText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double rand_lxPosText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double rand_lyPosText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double rand_lyNegText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

            foreach (Duebel dueb in mvm.DuebelListe)
            {
                // set default
                double minAbstandToDuebelAchse = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!dueb.Loch.LangLoch.Rund)
                {
                    minAbstandToDuebelAchse = Math.Max(minAbstandToDuebelAchse, 1.5 * mvm.DurchmesserRundloch);
                }
                double durAbstandShiftedLischLeftUp = Math.Round(minAbstandToDuebelAchse / Math.Cos(30 * (Math.PI / 180)), 3);
                // The offset grows by tan 30° for each unit the dowel lies left of the plate's
                // rightmost corner; 20 to the left adds 11.547.
                double durAbstandLoScheit = Math.Round((1 * (MinMaxX.Last().X - dueb.MyPosition.X)) * (Math.Tan(30 * (Math.PI / 180))), 3);
                if (dueb.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    minAbstandToDuebelAchse = Math.Round((((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5) + durAbstandShiftedLischLeftUp + durAbstandLoScheit), 3);
                }
                else
                {
                    minAbstandToDuebelAchse = Math.Round(durAbstandShiftedLischLeftUp + durAbstandLoScheit, 3);
                }
                // The lowest and highest dowel rows in Z set the positive and negative y margins:
                // each dowel's needed distance minus its gap to that row, kept as a running
                // maximum.
                double distance = duebelListe_Z_XX.First().ElementAt(0).MyPosition.Z;
                double differenzDuebelPos_duebelBodenLinks = dueb.MyPosition.Z - distance;
                rand_lyPosText = Math.Max(rand_lyPosText, Math.Round(minAbstandToDuebelAchse - differenzDuebelPos_duebelBodenLinks, 1));
                double differenzDuebelPos_duebelBodenRechts = duebelListe_Z_XX.Last().ElementAt(0).MyPosition.Z - dueb.MyPosition.Z;
                rand_lyNegText = Math.Max(rand_lyNegText, Math.Round(minAbstandToDuebelAchse - differenzDuebelPos_duebelBodenRechts, 1));
            };

            double benoetigteBeratungsFlaechenBreiteY = 0;
            double benoetigteBeratungsFlaechenHoeheY = 0;

            // random für positiv & negativ
            foreach (Duebel dueb in mvm.DuebelListe)
            {
                // Straight pass toward +X: diameter plus half of LaengeLangloch when Breite is
                // 2.5, and at least 1.5 × diameter when only Hoehe is 2.5.
                double minAbstandToDuebelAchse = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (dueb.Loch.LangLoch.Breite.Equals(2.5))
                {
                    minAbstandToDuebelAchse = Math.Round((mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch), 3);
                }
                else if (dueb.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    minAbstandToDuebelAchse = Math.Round(Math.Max(minAbstandToDuebelAchse, 1.5 * mvm.DurchmesserRundloch), 3);
                }
                // X of the rightmost dowel column; the margin needed is the base distance minus
                // how far the dowel lies left of it.
                double distance = duebelListe_XX_Y.Last().ElementAt(0).MyPosition.X;
                double differenzDuebelPos_duebelBodenUnten = distance - dueb.MyPosition.X;
                double distanceLoch = MinMaxX.Last().X;
                double distanceLoBo = distanceLoch - dueb.MyPosition.X;
                rand_lxPosText = Math.Round(Math.Max(rand_lxPosText, Math.Round(minAbstandToDuebelAchse - differenzDuebelPos_duebelBodenUnten, 1)), 3);
                // Rounded to one decimal here; after the loop this holds |rightmost X| plus the
                // final margin.
                benoetigteBeratungsFlaechenBreiteY = Math.Round(Math.Abs(distance) + rand_lxPosText, 1);

            }
            foreach (Duebel dueb in mvm.DuebelListe)
            {
                double abstandLangseite = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!dueb.Loch.LangLoch.Rund)
                {
                    abstandLangseite = Math.Round(Math.Max(abstandLangseite, 1.5 * mvm.DurchmesserRundloch), 3);
                }
                // Uses |Z| instead of |X|, and the slot term is added when Hoehe is 2.5.
                double distanceHypLangKurz = Math.Round(Math.Abs(dueb.MyPosition.Z) * Math.Tan(60 * (Math.PI / 180)), 3);
                if (dueb.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    distanceHypLangKurz = Math.Round((((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5) + Math.Abs(dueb.MyPosition.Z)) * Math.Tan(60 * (Math.PI / 180)), 3);
                }
                // The base distance is doubled by dividing by sin 30° and the 60° offset is added;
                // Breite 2.5 adds half of LaengeLangloch minus the diameter.
                abstandLangseite = Math.Round(Math.Round(abstandLangseite / Math.Sin(30 * (Math.PI / 180)), 3) + (distanceHypLangKurz), 3); // default Abständer
                if (dueb.Loch.LangLoch.Breite.Equals(2.5))
                {
                    abstandLangseite = Math.Round((((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5) + abstandLangseite), 3); // default Abständer
                }
                // X of the leftmost column; each dowel's gap to it is subtracted before the
                // running maximum of the negative x margin is taken.
                double distanceLoch = duebelListe_XX_Y.First().ElementAt(0).MyPosition.X;
                double distanceBodenOben = dueb.MyPosition.X - MinMaxX.First().X;
                double distanceLoBo = dueb.MyPosition.X - distanceLoch;
                rand_lxNegText = Math.Round(Math.Max(rand_lxNegText, Math.Round(abstandLangseite - distanceLoBo, 1)), 3);
                // Not rounded; after the loop this holds the final negative x margin plus
                // |leftmost X|.
                benoetigteBeratungsFlaechenHoeheY = rand_lxNegText + Math.Abs(distanceLoch);

            }
            if (ivm.Rand_lxNegText < rand_lxNegText)
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }
            if (ivm.Rand_lxPosText < rand_lxPosText)
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }
            if (ivm.Rand_lyPosText < rand_lyPosText)
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }
            if (ivm.Rand_lyNegText < rand_lyNegText)
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }
            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rand_lxNegText.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rand_lxPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rand_lyPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + rand_lyNegText.ToString("0.0") + "[/txt]";

            // Dowel spreads in X and Z; the Z spread feeds layout 2.
            double minPlattenlaengeX = duebelListe_XX_Y.Last().ElementAt(0).MyPosition.X - duebelListe_XX_Y.First().ElementAt(0).MyPosition.X;
            double minPlattenlaengeY = duebelListe_Z_XX.Last().ElementAt(0).MyPosition.Z - duebelListe_Z_XX.First().ElementAt(0).MyPosition.Z;



            // Same triangle ratios as the 40000 method, but the long side is rounded to one
            // decimal and checked against DimxText, while the short side is checked against
            // DimyText.
            double minPlatteLangseite = Math.Round(Math.Max(benoetigteBeratungsFlaechenBreiteY * 3, benoetigteBeratungsFlaechenHoeheY / 2 * 3), 1);

            double minPlatteKurzseite = roundUp(((minPlatteLangseite * 2) / Math.Sqrt(3)), 0.2); ;
            // Layout 2 builds the short side from the two y margins and the row spread, e.g. 25.4
            // + 80 + 25.4 = 130.8, giving a long side of 130.8 / 2 × 1.732 ≈ 113.3 before roundUp.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                minPlatteKurzseite = rand_lyPosText + minPlattenlaengeY + rand_lyNegText;
                minPlatteLangseite = roundUp(((minPlatteKurzseite / 2) * Math.Sqrt(3)), 0.2);
            }

            if (Math.Round(ivm.DimxText, 3) < Math.Round(minPlatteLangseite, 3))
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }
            if (Math.Round(ivm.DimyText, 3) < Math.Round(minPlatteKurzseite, 3))
            {
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }

            // wenn halbkreisförmig, break shear geben anderen Tooltip
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                // For plate Id 60000, only the larger length is shown, on the x field.
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + Math.Max(minPlatteLangseite, minPlatteKurzseite).ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "";
            }
            else
            {
                // Second test of DimyText, unrounded against four decimals, as in the 40000
                // method.
                if (ivm.DimyText < Math.Round(minPlatteKurzseite, 4))
                {
                    MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
                }
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + minPlatteLangseite.ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + minPlatteKurzseite.ToString("0.0") + "[/txt]";
            }
        }
    }
}
