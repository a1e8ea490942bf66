using System.Windows.Input;
using AnchorDesign.Statics;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace AnchorDesign.Actions
{
    public partial class AssessmentAction_Walterdatei : ICommand
    {
        // Kopfzeilen des Tabellenblatts der Art j (die Werte beginnen in Zeile 6): Produkt, Blatt und
        // die Spalten der Montagekennwerte, mit denen jede Zeile beginnt
        private void setUeberschriften(dynamic xlWorkSheet, int j)
        {
            xlWorkSheet.Cells[1, 1] = ivm.SelectedAnchorType.NameSchluessel + " " + ivm.SelectedAnchorType.NameSuffix;
            xlWorkSheet.Cells[1, 1].Font.Bold = true;
            xlWorkSheet.Cells[2, 1] = xlWorkSheet.Name;
            xlWorkSheet.Cells[3, 1] = mvm.SelectedAnchor.Av_Nummer;
            string[] spalten = { "Größe", "Gewinde", "SW", "d0", j > 2 && j < 9 ? "df,eq / df" : "df", "Tinst", "hef,min", "hef,max", "h0", "hmin" };
            for (int col = 1; col <= spalten.Length; col++)
            {
                xlWorkSheet.Cells[5, col] = spalten[col - 1];
                xlWorkSheet.Cells[5, col].Font.Bold = true;
            }
        }
    }
}
