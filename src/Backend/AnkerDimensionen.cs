/*
 * Holds a named, numbered entry that carries an observable collection of AnkerLaengen items, and
 * ToString returns the name. The constructor used decides whether that collection starts as null
 * or empty.
 */
using System.Collections.ObjectModel;

namespace AnchorDesign.Backend
{
	public class AnkerDimensionen
	{
		private string name;
		private int ankerdimensionID;
		private ObservableCollection<AnkerLaengen> ankerLaenge;

		// Anker
		public AnkerDimensionen()
		{
            name = "";
			ankerdimensionID = 0;
			// The collection stays null here, so a caller must assign AnkerLaenge before adding to
			// it.
			ankerLaenge = null;
		}

		// Anker
		public AnkerDimensionen(string name, int ankerdimensionID, ObservableCollection<AnkerLaengen> ankerLaenge)
		{
			this.name = name;
			this.ankerdimensionID = ankerdimensionID;
			// Keeps the caller's collection reference, so additions made through either reference
			// are seen by both.
			this.ankerLaenge = ankerLaenge;
		}

		// Anker
		public AnkerDimensionen(string name, int ankerdimensionID)
		{
			this.name = name;
			this.ankerdimensionID = ankerdimensionID;
			this.ankerLaenge = new ObservableCollection<AnkerLaengen>();
		}

		// Anker
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		// Anker
		public int AnkerdimensionID
		{
			get { return this.ankerdimensionID; }
			set { this.ankerdimensionID = value; }
		}

		// Anker
		public ObservableCollection<AnkerLaengen> AnkerLaenge
		{
			get { return this.ankerLaenge; }
			set { this.ankerLaenge = value;	}
		}

		// Anker
		public override string ToString()
		{
			return name;
		}
	}
}
