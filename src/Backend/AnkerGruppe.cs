/*
 * An anchor group (AppStatics.AnkerGruppenListe, or the one the user draws): its id, the picture
 * shown for it, the number of axis distances in x and y, and its holes.
 */
using System.Collections.Generic;
using System.Linq;

namespace AnchorDesign.Backend
{
	public class AnkerGruppe
	{
		public int ID { get; set; }
		public string Picture { get; set; }
		public int AnzSx { get; set; }
		public int AnzSy { get; set; }
		public int Direction { get; set; }
		public List<Loch> Loecher { get; set; } = new List<Loch>();

		// the holes under the name ValidationAction counts them by
		public List<Loch> PosLoecher
		{
			get { return Loecher; }
		}

		public AnkerGruppe()
		{
		}

		// copy constructor: the copy gets its own holes, so changing the selected group leaves the
		// group in the list it came from
		public AnkerGruppe(AnkerGruppe copy)
		{
			ID = copy.ID;
			Picture = copy.Picture;
			AnzSx = copy.AnzSx;
			AnzSy = copy.AnzSy;
			Direction = copy.Direction;
			Loecher = copy.Loecher.Select(l => new Loch(l)).ToList();
		}
	}
}
