/*
 * One entry of a selection list (concrete state, drilling method, load type, layout names, ...):
 * the id the calculation compares, the name or resource key, its text in the current language
 * (which the lists show), and a short name.
 */
using System;
using System.ComponentModel;
using AnchorDesign.View.Lang;

namespace AnchorDesign.Backend
{
	public class Aufzaehlung : INotifyPropertyChanged
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string NamensKuerzel { get; set; }
		public double Streckgrenze { get; set; }
		public double EModul { get; set; }

		// as ListAbstandsMontage.ubersetze: a name that is no resource key is shown as it is
		public string Nameuebersetzt
		{
			get
			{
				try
				{
					return System.Windows.Application.Current.FindResource(Name).ToString();
				}
				catch (Exception)
				{
					return Name;
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Aufzaehlung()
		{
			LanguageSwitcher.LanguageChanged += (sender, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Nameuebersetzt"));
		}

		public Aufzaehlung(string name, int id) : this()
		{
			Name = name;
			Id = id;
		}

		public Aufzaehlung(int id, string namensKuerzel) : this()
		{
			Id = id;
			NamensKuerzel = namensKuerzel;
		}

		// copy constructor
		public Aufzaehlung(Aufzaehlung copy) : this()
		{
			Id = copy.Id;
			Name = copy.Name;
			NamensKuerzel = copy.NamensKuerzel;
		}
	}
}
