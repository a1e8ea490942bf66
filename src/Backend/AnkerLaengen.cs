/*
 * One anchor length of an anchor size (AnkerDimensionen.AnkerLaenge): its name (a resource key
 * such as "Ankerlaenge.30.15", which AnkerAuswahlAction uses to keep the selection). The data also
 * gives the rule "attachment thickness <operation> grenzwert" under which it applies, the tool tip
 * key, the parts with their lengths, and whether it is offered; nothing reads those yet.
 */
using System.Collections.ObjectModel;
using AnchorDesign.Statics;

namespace AnchorDesign.Backend
{
	public class AnkerLaengen
	{
		public string Name { get; }

		public AnkerLaengen(string name, StaticValues.MathOperation operation, int grenzwert, int grenzwert2, string toolTip, ObservableCollection<AnkerDimension> ankerDimension, bool aktiv)
		{
			Name = name;
		}
	}
}
