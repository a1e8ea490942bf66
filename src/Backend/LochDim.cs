/*
 * The size of a hole in the anchor plate: width (x) and height (y) in multiples of the hole
 * diameter, and whether it is round. A round hole has (1, 1, true); a slotted hole is e.g.
 * (2.5, 1, false) along x or (1, 2.5, false) along y. Loch.LangLoch keeps these; Loch.ApLoch
 * gets the sizes in mm from MainViewModel.gapSizeChanged.
 */
namespace AnchorDesign.Backend
{
	public class LochDim
	{
		public double Breite { get; set; }
		public double Hoehe { get; set; }
		public bool Rund { get; set; }

		public LochDim(double breite, double hoehe, bool rund)
		{
			Breite = breite;
			Hoehe = hoehe;
			Rund = rund;
		}

		// copy constructor
		public LochDim(LochDim copy)
		{
			Breite = copy.Breite;
			Hoehe = copy.Hoehe;
			Rund = copy.Rund;
		}
	}
}
