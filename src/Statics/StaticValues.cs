/*
 * Fixed values of the product data.
 */
namespace AnchorDesign.Statics
{
	public static class StaticValues
	{
		// how an anchor length entry compares its limit (AnkerLaengen): ge = greater or equal
		public enum MathOperation
		{
			ge
		}
	}
}
