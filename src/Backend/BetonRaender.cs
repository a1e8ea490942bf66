/*
 * The concrete edges around the anchor group for the 2D anchor editor: the distances of the edges
 * to the left (cx-), right (cx+), bottom (cy-) and top (cy+) from the plate centre in mm (the
 * editor's view model works them out from the edge distances of the outermost anchors), and for
 * each whether the edge is infinitely far away (its input is switched off).
 */
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
	public class BetonRaender
	{
		private double randCxMinus;
		private double randCxPlus;
		private double randCyMinus;
		private double randCyPlus;
		private bool cxMinusUnendlich;
		private bool cxPlusUnendlich;
		private bool cyMinusUnendlich;
		private bool cyPlusUnendlich;

		public BetonRaender(double randCxMinus, double randCxPlus, double randCyMinus, double randCyPlus,
			bool cxMinusUnendlich, bool cxPlusUnendlich, bool cyMinusUnendlich, bool cyPlusUnendlich)
		{
			this.randCxMinus = randCxMinus;
			this.randCxPlus = randCxPlus;
			this.randCyMinus = randCyMinus;
			this.randCyPlus = randCyPlus;
			this.cxMinusUnendlich = cxMinusUnendlich;
			this.cxPlusUnendlich = cxPlusUnendlich;
			this.cyMinusUnendlich = cyMinusUnendlich;
			this.cyPlusUnendlich = cyPlusUnendlich;
		}

		// The corners of the concrete face, counter-clockwise from bottom left; an infinite edge is
		// drawn at the distance "unendlich".
		public List<Point2D> getPoints(double unendlich)
		{
			double links = -(cxMinusUnendlich ? unendlich : randCxMinus);
			double rechts = cxPlusUnendlich ? unendlich : randCxPlus;
			double unten = -(cyMinusUnendlich ? unendlich : randCyMinus);
			double oben = cyPlusUnendlich ? unendlich : randCyPlus;
			return new List<Point2D>()
			{
				new Point2D(links, unten),
				new Point2D(rechts, unten),
				new Point2D(rechts, oben),
				new Point2D(links, oben)
			};
		}
	}
}
