/*
 * One language of the language lists (AppStatics): the culture short name that selects the
 * StringResource.<SprachenKuerzel>.xaml dictionaries and its own name (the data also gives its
 * flag picture and the key of its tool tip, which nothing shows).
 */
namespace AnchorDesign.Backend
{
	public class SprachenListe
	{
		public string SprachenKuerzel { get; }
		public string Name { get; }

		public SprachenListe(string sprachenKuerzel, string flagge, string name, string toolTip)
		{
			SprachenKuerzel = sprachenKuerzel;
			Name = name;
		}
	}
}
