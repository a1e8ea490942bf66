/*
 * A part of an anchor with its length, as an anchor length entry (AnkerLaengen) lists it,
 * e.g. ("bm10_W", 15). Nothing reads the parts yet, so it keeps neither value.
 */
namespace AnchorDesign.Backend
{
	public class AnkerDimension
	{
		public AnkerDimension(string name, int laenge)
		{
		}
	}
}
