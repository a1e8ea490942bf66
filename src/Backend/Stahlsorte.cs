/*
 * An anchor material (galvanised steel, stainless A4, HCR, ...) of a product in AnkerListe. It
 * holds either strength classes, head forms or directly the anchor sizes; the other two lists
 * stay empty, so AnkerAuswahlAction finds no strength class or head form and falls through to
 * the next list.
 */
using System.Collections.ObjectModel;

namespace AnchorDesign.Backend
{
	public class Stahlsorte
	{
		public string Name { get; }
		public int AnkermaterialID { get; }
		public ObservableCollection<Stahlfestigkeiten> Stahlfestigkeit { get; } = new ObservableCollection<Stahlfestigkeiten>();
		public ObservableCollection<Kopfform> Kopfform { get; } = new ObservableCollection<Kopfform>();
		public ObservableCollection<AnkerDimensionen> AnkerDimension { get; } = new ObservableCollection<AnkerDimensionen>();

		public Stahlsorte(string name, int ankermaterialID, ref ObservableCollection<Stahlfestigkeiten> stahlfestigkeit)
		{
			Name = name;
			AnkermaterialID = ankermaterialID;
			Stahlfestigkeit = stahlfestigkeit;
		}

		public Stahlsorte(string name, int ankermaterialID, ref ObservableCollection<Kopfform> kopfform)
		{
			Name = name;
			AnkermaterialID = ankermaterialID;
			Kopfform = kopfform;
		}

		public Stahlsorte(string name, int ankermaterialID, ref ObservableCollection<AnkerDimensionen> ankerDimension)
		{
			Name = name;
			AnkermaterialID = ankermaterialID;
			AnkerDimension = ankerDimension;
		}
	}
}
