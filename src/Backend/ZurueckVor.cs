/*
 * One step of the undo/redo list (UIControlsViewModel.backStack): the view model and the property
 * an input changed, and the value the property had, which VorZurueckAction sets back (it keeps the
 * value it replaces in wert, so the same step goes forward again).
 */
namespace AnchorDesign.Backend
{
	public class ZurueckVor
	{
		public string vmName;
		public string propName;
		public string fieldName;
		public object wert;

		public ZurueckVor(string vmName, string propName, object wert)
		{
			this.vmName = vmName;
			this.propName = propName;
			this.wert = wert;
		}
	}
}
