/*
 * Declares four material kinds with fixed integer codes from zero to three.
 */
namespace AnchorDesign.Statics
{
    public abstract class Enums
    {
        public enum Material : int
        {
            Stahl=0,
            NichtStahl=1 ,
            Moertel = 2,
            Luft=3
        };
    }
}
