/*
 * Int ids the calculation, the product data and the report compare with as (int)X.Y. Each value
 * is the id the data or the code beside it uses; the source is named where it is not obvious.
 */
namespace AnchorDesign.Backend
{
	// Ergebnis.Versagenstyp (CalcQuerlasten.cs: 0 pry-out concrete failure, 1 pry-out with pull-out)
	public enum Versagenstyp
	{
		Betonausbruch = 0,
		Pryout = 0,
		Kombiniertepryout = 1
	}

	// InputViewModel.SelectedAnkeranordnung as the radio buttons set it (MainWindow.xaml.cs RB_AnkerPos*)
	public enum Ankeranordnung
	{
		Ankerposition = 0,     // RB_AnkerPosMittig
		Ankerschwerpunkt = 1,  // RB_AnkerSPmittig
		Benutzerdefiniert = 2  // RB_Dezentral
	}

	// SelectedBetonZustand.Id: 0 cracked, 1 uncracked (Bemessung.cs takes TauRkcr for 0, kucrN for 1)
	public enum Beton_Cracked
	{
		Gerissen = 0
	}

	// SelectedEinwirkung.Id: 0 static, 1 seismic, 2 fire, 3 fatigue (Einwirkungen.SelectedEinwirkung
	// starts setDynaEinwirkungen for 3)
	public enum EinwirkungS
	{
		Ermuedung = 3
	}

	// SelectedLaengeAusdruck.Id: 2 is the long report that also prints the cones (DruckEditor.PryoutHerausziehen/.PryoutBetonausbruch)
	public enum ausdrucklaenge
	{
		lang = 2
	}

	// SelectedAnkerPlatte.Id of the user defined plate (same check with 30000 in DruckEditor.BetonausbruchDyna/.Kombiversagen)
	public enum AnkerPlate_Id
	{
		benutzerdefiniert = 30000
	}

	// AppStatics.firma: 0 is the maker's own names; 1 is the only other firm the data tells apart
	// (own approvals in Zulassungswerte.Bz3/.Es), taken here as the firm whose logo DruckEditor.Seitenlayout prints
	public enum Firma
	{
		Eltano = 1
	}

	// AnkerListe.AnkerID (AppStatics.Ankerliste setAnkerliste)
	public enum eAnkerType
	{
		BSZ9 = 81000,   // "BSZ"
		BSZ9E = 82000   // "BSZ2"
	}

	// AnkerListe.AnkerID of the bonded VMZ systems; DruckEditor.EingabewerteAlleLastfaelle makes the same check with 91000, 92000, 93000
	public enum AnchorTypes
	{
		Bond_Directional = 91000,
		Bond_Undirectional = 92000,
		Bond_Screws = 93000
	}

	// Kopfform.KopfformID of the concrete screws (AppStatics.AnkerdatenSzBszVmz setkopfBSZ: BSZ-SU 1 ... BSZ-B 8)
	public enum eAnkerBSZ9Kopfform
	{
		Senkkopf = 1,              // SU
		SenkkopfHalbversenkt = 2,  // SUH
		Sechskant = 3,             // SK
		Linsenkopf = 4,            // LK
		GroˇerLinsenkopf = 5,      // GLK (spelled as DruckEditor.ProduktErgebnis spells it)
		Maschinenstift = 6,        // M
		Bolzen = 7,                // BS
		Bund = 8                   // B
	}

	// Stahlsorte.AnkermaterialID (AppStatics.Ankerliste): 100 verzinkt, 200 diffusionsverzinkt (printed "sh"),
	// 300 feuerverzinkt, 400 A2, 500 A4, 600 HCR, 1000 Betonstahl
	public enum eAnkerMaterial
	{
		FEST = 100,
		STAINLESS = 200,
		FVZ = 300,
		A2 = 400,
		A4 = 500,
		HCR = 600,
		COL = 1000
	}

	// Stahlfestigkeiten.StahlfestigkeitID (AppStatics.AnkerdatenSzBszVmz/.AnkerdatenBstVz): strength class x 100, stainless class,
	// 108 B500B, 115 B500C
	public enum eAnkerStrength
	{
		F460 = 460,
		F480 = 480,
		F560 = 560,
		F580 = 580,
		F880 = 880,
		F50 = 50,
		F70 = 70,
		F80 = 80,
		F108 = 108,
		F115 = 115
	}

	// Profilreihe.Id as DruckEditor.EingabewerteAlleLastfaelle and EingabeActionAbt switch on it. Within the I and H groups
	// the ids follow the comments in EingabeActionAbt (2000 IPE, 5000 HEA, 6000 HEB), the rest in case order.
	public enum ProfilTypes
	{
		ohne = 1000,
		IPE = 2000,
		IPEAA = 3000,
		HEMAA = 4000,
		HEA = 5000,
		HEB = 6000,
		IPEAAA = 7000,
		HEAA = 8000,
		U = 9000,
		T = 10000,
		Z = 11000,
		L = 12000,
		Winkel = 12100,
		X = 13000,
		rund = 14000,
		Vierkant = 15000,
		Rechteck = 16000,
		Doppelflach = 17000,
		rundrohr = 18000,
		Vierkantrohr = 19000,
		Rechteckrohr = 20000
	}
}
