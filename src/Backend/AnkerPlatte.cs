/*
 * An anchor plate form (AppStatics.AnkerplattenformDataList): its id (e.g. 20000 round plate,
 * 30000 user defined), the corner points of the plate and of the layer under it, and the radius
 * of a round plate.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace AnchorDesign.Backend
{
	public class AnkerPlatte : INotifyPropertyChanged
	{
		public int Id { get; set; }
		public List<Point2D> PlattenEckpunkte { get; set; }
		public List<Point2D> LayerEckpunkte { get; set; }

		// the "r" boxes of the ribbon bind to it, so a radius set in code (opening a file) shows there
		private double plattenRadius;
		public double PlattenRadius
		{
			get { return plattenRadius; }
			set { plattenRadius = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PlattenRadius))); }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public AnkerPlatte()
		{
		}

		// copy constructor: the copy shares the corner points, so a plate size typed in the 2D
		// editor moves the corners of the selected plate, which the editor draws
		public AnkerPlatte(AnkerPlatte copy)
		{
			Id = copy.Id;
			PlattenEckpunkte = copy.PlattenEckpunkte;
			LayerEckpunkte = copy.LayerEckpunkte;
			PlattenRadius = copy.PlattenRadius;
		}
	}
}
