/*
 * A hole of the anchor group: its position (X, Y in mm), its column and row in the grid of axis
 * distances (AchsX, AchsY), and the hole in the plate (ApLoch) and the slotted hole (LangLoch).
 */
namespace AnchorDesign.Backend
{
	public class Loch
	{
		public double X { get; set; }
		public double Y { get; set; }
		public int AchsX { get; set; }
		public int AchsY { get; set; }
		public LochDim ApLoch { get; set; }
		public LochDim LangLoch { get; set; }

		// radius: every caller passes null ("Loch raduis"); nothing reads it
		public Loch(LochDim apLoch, LochDim langLoch, LochDim radius, double x, double y, int achsY, int achsX)
		{
			ApLoch = apLoch;
			LangLoch = langLoch;
			X = x;
			Y = y;
			AchsY = achsY;
			AchsX = achsX;
		}

		// a round hole
		public Loch(double x, double y, int achsY, int achsX)
			: this(new LochDim(1, 1, true), new LochDim(1, 1, true), null, x, y, achsY, achsX)
		{
		}

		// copy constructor: the copy has its own hole sizes, so changing them leaves the original
		public Loch(Loch copy)
			: this(new LochDim(copy.ApLoch), new LochDim(copy.LangLoch), null, copy.X, copy.Y, copy.AchsY, copy.AchsX)
		{
		}
	}
}
