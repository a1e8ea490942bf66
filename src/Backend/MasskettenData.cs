/*
 * One dimension line of the 3D view (MasskettenStatics.getPointsMK): its start and end point and
 * the name of the view model property its text field is bound to.
 */
using System.Windows.Media.Media3D;

namespace AnchorDesign.Backend
{
	public class MasskettenData
	{
		public Point3D Startpunkt { get; }
		public Point3D Endpunkt { get; }
		public string BindingName { get; }

		public MasskettenData(Point3D startpunkt, Point3D endpunkt, string bindingName)
		{
			Startpunkt = startpunkt;
			Endpunkt = endpunkt;
			BindingName = bindingName;
		}
	}
}
