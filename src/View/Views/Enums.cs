/*
 * Int ids the report pages use.
 */
namespace AnchorDesign.View.Views
{
	// column index of the report tables (DruckEditor.BetonkantenbruchOhneNachweis.cs)
	public enum columns
	{
		C0 = 0
	}

	// Ergebnis.MassgRand as CalcQuerlasten.StatusBetonkantenbruch sets it (1 right, 2 top, 3 left, 4 bottom)
	public enum eRand
	{
		Rechts = 1,
		Oben = 2,
		Links = 3,
		Unten = 4
	}
}
