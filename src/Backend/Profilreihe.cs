/*
 * A series of steel profiles (AppStatics.ProfilreiheDataList) with its sizes. Id is the id the
 * checks and the report switch on (ProfilTypes: 1000 none, 2000 IPE, ...).
 */
using System.Collections.ObjectModel;

namespace AnchorDesign.Backend
{
	public class Profilreihe
	{
		public int Id { get; set; }
		public ObservableCollection<Profildimension> ProfilDimensionen { get; set; } = new ObservableCollection<Profildimension>();
	}
}
