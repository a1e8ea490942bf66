/*
 * The result of a concrete cone failure check (tension, pry-out or splitting) for one anchor or
 * anchor group: the distances and areas, the psi factors, the characteristic and design
 * resistance, the acting force and the utilisation, and the outlines of the cone areas. The
 * calculation fills it; ToString gives the report written to the debug files.
 */
using System.Collections.Generic;
using System.Windows.Media;
using AnchorDesign.View;

namespace AnchorDesign.Backend
{
	public class Betonausbruch
	{
		public int Id { get; set; } = -1;
		public List<Duebel> DuebelGruppe { get; set; }
		public List<PathGeometry> PathFlaechen { get; set; }
		/// <summary>
		/// Both strings start empty rather than null, so concatenating or comparing them needs no
		/// null check.
		/// </summary>
		public string NameMassgLF { get; set; } = "";
		public string LoadType { get; set; } = "";
		public double Ccr { get; set; }
		public double CcrStrich { get; set; }
		public double Scr { get; set; }
		public double ScrStrich { get; set; }
		public double CMax { get; set; }
		public double CMin { get; set; }
		public double SMax { get; set; }
		/// <summary>
		/// Factor and the psi factors start at 1.0, the neutral value of a product, while
		/// distances, areas and forces start at 0.
		/// </summary>
		public double Factor { get; set; } = 1.0;
		public double HefStrich { get; set; }
		public double A0N { get; set; }
		public double AN { get; set; }
		public double Psi_A { get; set; } = 1.0;
		public double Psi_s { get; set; } = 1.0;
		public double Psi_re { get; set; } = 1.0;
		public double Dist_ex { get; set; }
		public double Dist_ey { get; set; }
		public double Psi_ecx { get; set; } = 1.0;
		public double Psi_ecy { get; set; } = 1.0;
		public double Psi_MN { get; set; } = 1.0;
		public int Psi_MN_Bedingung { get; set; }
		public double Psi_hsp { get; set; } = 1.0;
		public int Spalten_Bedingung { get; set; }
		public double N0Rksp { get; set; }
		public double N0RkspETA { get; set; }
		public string TypN0Rksp { get; set; } = "";
		public double NRkp { get; set; }
		public double F0Rk { get; set; }
		public double F0Rd { get; set; }
		public double FRk { get; set; }
		public double FRd { get; set; }
		public double FgEd { get; set; }
		public double FgElod { get; set; }
		public double DFRdc0n { get; set; }
		public double DFRdcEn { get; set; }
		public double DFRdc08 { get; set; }
		public double DVfix { get; set; }
		public double DDelta { get; set; }
		public double DBeta { get; set; }
		public double DRadius { get; set; }
		public double XNull { get; set; }
		public double StatusFd { get; set; } // FgEd / FRd, the check holds below 1

		/// <summary>
		/// Builds the report by plain concatenation, and each double goes through its ToString, so
		/// the decimal separator follows the current culture. Id, NameMassgLF, LoadType, F0Rd,
		/// NRkp, FgElod, XNull, the N0RkspETA and TypN0Rksp entries, the two condition numbers and
		/// the D-prefixed values are not written.
		/// </summary>
		public override string ToString()
		{
			string st = "";
			st += "Dübel: ";
			if (DuebelGruppe != null)
			{
				foreach (Duebel item in DuebelGruppe)
				{
					// Every number is followed by ", ", the last one too: anchors 1 and 3 give
					// "Dübel: 1, 3, ". With no group the line stays "Dübel: ".
					st += item.DuebelNummer + ", ";
				}
			}
			st += "\n";
			st += "FgEd: " + FgEd + " kN\n";
			st += "cMax: " + CMax + " mm\n";
			st += "sMax: " + SMax + " mm\n";
			st += "Factor: " + Factor + "\n";
			st += "\n";
			st += "ccr: " + Ccr + " mm\n";
			st += "scr: " + Scr + " mm\n";
			st += "ccrStrich: " + CcrStrich + " mm\n";
			st += "scrStrich: " + ScrStrich + " mm\n";
			st += "hefStrich: " + HefStrich + " mm\n";
			st += "cMin: " + CMin + " mm\n";
			st += "\n";
			st += "F0Rk: " + F0Rk + " kN\n";
			st += "A0N: " + A0N + " mm²\n";
			st += "AN: " + AN + " mm²\n";
			if (PathFlaechen != null)
			{
				foreach (var flaeche in PathFlaechen)
				{
					// One line per outline, with the area from PathGeometry.GetArea in the
					// geometry's own units.
					st += "Fläche: " + flaeche.GetArea() + " mm²\n";
				}
			}
			// This note is written even when PathFlaechen is null or empty.
			st += "(letzte Fläche = Gesamtfläche AN) \n";
			st += "\n";
			st += "psi_A: " + Psi_A + "\n";
			st += "psi_s: " + Psi_s + "\n";
			st += "psi_re: " + Psi_re + "\n";
			st += "dist_ex: " + Dist_ex + "\n";
			st += "dist_ey: " + Dist_ey + "\n";
			st += "psi_ecx: " + Psi_ecx + "\n";
			st += "psi_ecy: " + Psi_ecy + "\n";
			st += "psi_MN: " + Psi_MN + "\n";
			st += "psi_hsp: " + Psi_hsp + "\n";
			st += "N0Rksp: " + N0Rksp + " kN\n";
			st += "\n";
			st += "FRk: " + FRk + " kN\n";
			st += "FRd: " + FRd + " kN\n";
			// The ratio becomes a percentage: FgEd 10 kN over FRd 20 kN gives 0.5 and prints "50
			// %".
			st += "StatusFd: " + StatusFd * 100 + " %\n";

			return st;
		}
	}
}
