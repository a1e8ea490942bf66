/*
 * An anchor plate form (AppStatics.AnkerplattenformDataList): its id (e.g. 20000 round plate,
 * 30000 user defined), the corner points of the plate and of the layer under it, and the radius
 * of a round plate.
 */
using System.Collections.Generic;
using System.Linq;

namespace AnchorDesign.Backend
{
	public class AnkerPlatte
	{
		public int Id { get; set; }
		public List<Point2D> PlattenEckpunkte { get; set; }
		public List<Point2D> LayerEckpunkte { get; set; }
		public double PlattenRadius { get; set; }

		public AnkerPlatte()
		{
		}

		// copy constructor: the copy gets its own corner points, so the 2D editor can move them
		// without changing the selected plate
		public AnkerPlatte(AnkerPlatte copy)
		{
			Id = copy.Id;
			PlattenEckpunkte = copy.PlattenEckpunkte?.Select(p => new Point2D(p.X, p.Y)).ToList();
			LayerEckpunkte = copy.LayerEckpunkte?.Select(p => new Point2D(p.X, p.Y)).ToList();
			PlattenRadius = copy.PlattenRadius;
		}
	}
}
