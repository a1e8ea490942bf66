/*
 * One anchor of the 2D anchor editor's coordinate list (AnkergruppenEditorViewModel.Coordinatelist):
 * its position, its number, and the form of its hole. The lower-case fields are the same values as
 * the properties; the editor's text boxes bind to the properties, which tell them of a change.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AnchorDesign.Backend
{
	public class Coordinates : INotifyPropertyChanged
	{
		public double xCoordinate;
		public double yCoordinate;
		public int id;
		public bool rundloch = true; // a new entry is a round hole; the editor sets false for a slotted one
		public bool horizontal;
		public bool vertikal;

		public event PropertyChangedEventHandler PropertyChanged;

		public Coordinates()
		{
		}

		public Coordinates(double xCoordinate, double yCoordinate, int id)
		{
			this.xCoordinate = xCoordinate;
			this.yCoordinate = yCoordinate;
			this.id = id;
		}

		public double XCoordinate
		{
			get { return xCoordinate; }
			set { xCoordinate = value; OnPropertyChanged(); }
		}

		public double YCoordinate
		{
			get { return yCoordinate; }
			set { yCoordinate = value; OnPropertyChanged(); }
		}

		public int Id
		{
			get { return id; }
		}

		// the anchor's number again: the Uid of its rectangle and the index of its text box in the editor
		public int Classid { get { return id; } }
		public int textBoXDuebelID { get { return id; } }

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
