/*
 * A steel strength class of an anchor material ("5.8", "70", "B500B", ...) with the anchor sizes
 * available in it. StahlfestigkeitID is the id the report switches on (eAnkerStrength).
 */
using System.Collections.ObjectModel;

namespace AnchorDesign.Backend
{
	public class Stahlfestigkeiten
	{
		public string Name { get; }
		public int StahlfestigkeitID { get; }
		public ObservableCollection<AnkerDimensionen> AnkerDimension { get; }

		public Stahlfestigkeiten(string name, int stahlfestigkeitID, ref ObservableCollection<AnkerDimensionen> ankerDimension)
		{
			Name = name;
			StahlfestigkeitID = stahlfestigkeitID;
			AnkerDimension = ankerDimension;
		}
	}
}
