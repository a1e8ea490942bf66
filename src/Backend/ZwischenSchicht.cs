/*
 * Describes one intermediate layer by its material and thickness through two plain get/set
 * properties, without any checks on the values.
 */
using static AnchorDesign.Statics.Enums;

namespace AnchorDesign.Backend
{
    public class ZwischenSchicht
    {
        private Material materialZwischenschicht;
        private double schichtDicke;

        /// <summary>
        /// A new layer is air with thickness 0, so by default no real material lies between the
        /// parts.
        /// </summary>
        public ZwischenSchicht()
        {
            this.materialZwischenschicht = Material.Luft;
            this.schichtDicke = 0;
        }

        public ZwischenSchicht(Material materialZwischenschicht, double schichtDicke)
        {
            this.materialZwischenschicht = materialZwischenschicht;
            this.schichtDicke = schichtDicke;
        }

        public Material MaterialZwischenschicht
        {
            get
            {
                return materialZwischenschicht;
            }
            set
            {
                this.materialZwischenschicht = value;
            }
        }

        /// <summary>
        /// Any value is accepted, including negative ones, because the setter stores it unchanged.
        /// </summary>
        public double SchichtDicke
        {
            get
            {
                return schichtDicke;
            }
            set
            {
                this.schichtDicke = value;
            }
        }
    }
}
