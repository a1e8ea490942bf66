/*
 * One size of a profile series: its name, height, width, web and flange thickness in mm, and the
 * outlines EingabeActionAbt.BerechneProfilEckpunkte computes for it (the last one is the whole
 * section).
 */
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
	public class Profildimension
	{
		public string Bezeichnung { get; set; }
		public double Hoehe { get; set; }
		public double Breite { get; set; }
		public double Stegdicke { get; set; }
		public double Flanschdicke { get; set; }
		public List<List<Point2D>> ProfilEckpunkte { get; set; }
	}
}
