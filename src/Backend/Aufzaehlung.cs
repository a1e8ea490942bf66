/*
 * One entry of a selection list (concrete state, drilling method, load type, layout names, ...):
 * the id the calculation compares, the name or resource key shown, and a short name.
 */
namespace AnchorDesign.Backend
{
	public class Aufzaehlung
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string NamensKuerzel { get; set; }
		public double Streckgrenze { get; set; }
		public double EModul { get; set; }

		public Aufzaehlung()
		{
		}

		public Aufzaehlung(string name, int id)
		{
			Name = name;
			Id = id;
		}

		public Aufzaehlung(int id, string namensKuerzel)
		{
			Id = id;
			NamensKuerzel = namensKuerzel;
		}

		// copy constructor
		public Aufzaehlung(Aufzaehlung copy)
		{
			Id = copy.Id;
			Name = copy.Name;
			NamensKuerzel = copy.NamensKuerzel;
		}
	}
}
