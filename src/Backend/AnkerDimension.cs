/*
 * A part of an anchor with its length, as an anchor length entry (AnkerLaengen) lists it,
 * e.g. ("bm10_W", 15).
 */
namespace AnchorDesign.Backend
{
	public class AnkerDimension
	{
		public string Name { get; }
		public int Laenge { get; }

		public AnkerDimension(string name, int laenge)
		{
			Name = name;
			Laenge = laenge;
		}
	}
}
