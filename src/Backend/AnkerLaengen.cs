/*
 * One anchor length of an anchor size (AnkerDimensionen.AnkerLaenge): its name (a resource key
 * such as "Ankerlaenge.30.15", which AnkerAuswahlAction uses to keep the selection), the rule
 * "attachment thickness <Operation> Grenzwert" under which it applies, the tool tip key, the parts
 * with their lengths, and whether it is offered.
 */
using System.Collections.ObjectModel;
using AnchorDesign.Statics;

namespace AnchorDesign.Backend
{
	public class AnkerLaengen
	{
		public string Name { get; }
		public StaticValues.MathOperation Operation { get; }
		public int Grenzwert { get; }
		public int Grenzwert2 { get; }
		public string ToolTip { get; }
		public ObservableCollection<AnkerDimension> AnkerDimension { get; }
		public bool Aktiv { get; }

		public AnkerLaengen(string name, StaticValues.MathOperation operation, int grenzwert, int grenzwert2, string toolTip, ObservableCollection<AnkerDimension> ankerDimension, bool aktiv)
		{
			Name = name;
			Operation = operation;
			Grenzwert = grenzwert;
			Grenzwert2 = grenzwert2;
			ToolTip = toolTip;
			AnkerDimension = ankerDimension;
			Aktiv = aktiv;
		}
	}
}
