/*
 * A head form of an anchor (e.g. the concrete screws' BSZ-SU, BSZ-SK, ...) with the anchor sizes
 * available in it (the data also gives a picture, which nothing shows). KopfformID is the id the
 * report switches on (eAnkerBSZ9Kopfform).
 */
using System.Collections.ObjectModel;

namespace AnchorDesign.Backend
{
	public class Kopfform
	{
		public string Name { get; }
		public int KopfformID { get; }
		public ObservableCollection<AnkerDimensionen> AnkerDimension { get; }

		public Kopfform(string name, int kopfformID)
		{
			Name = name;
			KopfformID = kopfformID;
			AnkerDimension = new ObservableCollection<AnkerDimensionen>();
		}

		public Kopfform(string name, int kopfformID, string bild, ref ObservableCollection<AnkerDimensionen> ankerDimension)
		{
			Name = name;
			KopfformID = kopfformID;
			AnkerDimension = ankerDimension;
		}
	}
}
