/*
 * The result of a concrete edge failure check for one anchor group and one edge: the edge
 * distances, the areas, the psi factors, the resistances, the acting shear force and the
 * utilisation, and the shear sums and moments of the group. The calculation fills it; ToString
 * gives the report written to the debug files.
 */
using System.Collections.Generic;
using AnchorDesign.View;

namespace AnchorDesign.Backend
{
	public class Betonkantenbruch
	{
		public int Id { get; set; } = -1;
		public List<Duebel> DuebelGruppe { get; set; }
		public List<Duebel> DuebelGruppeLV { get; set; }
		public double RandC1 { get; set; }
		public double RandC1calc { get; set; }
		public double RandC2 { get; set; }
		public double EV { get; set; }
		public double Alpha { get; set; }
		public double Beta { get; set; }
		public double AlphaV { get; set; }
		public double A0V { get; set; }
		public double AV { get; set; }
		public double K_T { get; set; } = 1.0;
		public double Psi_A { get; set; } = 1.0;
		public double Psi_s { get; set; } = 1.0;
		public double Psi_h { get; set; } = 1.0;
		public double Psi_ec { get; set; } = 1.0;
		public double Psi_alpha { get; set; } = 1.0;
		public double Psi_reV { get; set; } = 1.0;
		public double F0Rk { get; set; }
		public double FRk { get; set; }
		public double FRd { get; set; }
		public double FgEd { get; set; }
		public double StatusFd { get; set; } // FgEd / FRd, the check holds below 1
		public double SumQskr1 { get; set; }
		public double SumQpar1 { get; set; }
		public double Moment1 { get; set; }
		public double SumQskr2 { get; set; }
		public double SumQpar2 { get; set; }
		public double Moment2 { get; set; }
		public double VRdc1 { get; set; }
		public double VRdc2 { get; set; }
		public double Scritc { get; set; }
		public double VRdcp2 { get; set; }
		public double Scritcp { get; set; }
		public string Dub1 { get; set; }
		public string Dub2 { get; set; }

		public override string ToString()
		{
			string st = "";
			st += "Dübel: ";
			if (DuebelGruppe != null)
			{
				foreach (Duebel item in DuebelGruppe)
				{
					st += item.DuebelNummer + ", ";
				}
			}
			st += "\n";
			st += "FgEd: " + FgEd + " kN\n";
			st += "c1: " + RandC1 + " mm\n";
			st += "c1 (calc): " + RandC1calc + " mm\n";
			st += "c2: " + RandC2 + " mm\n";
			st += "\n";
			st += "alpha: " + Alpha + "\n";
			st += "beta: " + Beta + "\n";
			st += "F0Rk: " + F0Rk + " kN\n";
			st += "A0V: " + A0V + " mm²\n";
			st += "AV: " + AV + " mm²\n";
			st += "\n";
			st += "psi_A: " + Psi_A + "\n";
			st += "psi_s: " + Psi_s + "\n";
			st += "psi_h: " + Psi_h + "\n";
			st += "psi_ec: " + Psi_ec + "\n";
			st += "psi_alpha: " + Psi_alpha + "\n";
			st += "psi_reV: " + Psi_reV + "\n";
			st += "\n";
			st += "Q senkrecht 1: " + SumQskr1 + " kN, Q parallel 1: " + SumQpar1 + " kN, M 1: " + Moment1 + "\n";
			st += "Q senkrecht 2: " + SumQskr2 + " kN, Q parallel 2: " + SumQpar2 + " kN, M 2: " + Moment2 + "\n";
			st += "\n";
			st += "FRk: " + FRk + " kN\n";
			st += "FRd: " + FRd + " kN\n";
			st += "StatusFd: " + StatusFd * 100 + " %\n";

			return st;
		}
	}
}
