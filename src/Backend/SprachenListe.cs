/*
 * One language of the language lists (AppStatics): the culture short name that selects the
 * StringResource.<SprachenKuerzel>.xaml dictionaries, its flag picture, its own name and the key
 * of its tool tip.
 */
namespace AnchorDesign.Backend
{
	public class SprachenListe
	{
		public string SprachenKuerzel { get; }
		public string Flagge { get; }
		public string Name { get; }
		public string ToolTip { get; }

		public SprachenListe(string sprachenKuerzel, string flagge, string name, string toolTip)
		{
			SprachenKuerzel = sprachenKuerzel;
			Flagge = flagge;
			Name = name;
			ToolTip = toolTip;
		}
	}
}
