/*
 * Holds a plain data record that pairs two integer IDs with a required distance value, a text and
 * a second numeric value. Constructors give defaults, full values or a field-by-field copy, and
 * the setters apply no checks.
 */
namespace AnchorDesign.Backend
{
	public class Achs4Rand
	{
		private double reqAchsabstand;
		private int duebel1ID;
		private int duebel2ID;
		private string textFuerRandabstand;
		private double fuerRandabstand;

		public Achs4Rand()
		{
			this.reqAchsabstand = 0.0;
			this.textFuerRandabstand = "";
			this.fuerRandabstand = 0.0;
			this.duebel1ID = 0;
			// The default pair is 0 and 1, so the two IDs differ until a caller changes them.
			this.duebel2ID = 1;
		}

		/// <summary>
		/// Stores the arguments unchanged and does not check that the IDs differ or that the values
		/// are non-negative.
		/// </summary>
		public Achs4Rand(int duebel1ID, int duebel2ID, double reqAchsabstand, string textFuerRandabstand, double fuerRandabstand)
		{
			this.duebel1ID = duebel1ID;
			this.duebel2ID = duebel2ID;
			this.reqAchsabstand = reqAchsabstand;
			this.fuerRandabstand = fuerRandabstand;
			this.textFuerRandabstand = textFuerRandabstand;
		}

		// copy constructor
		public Achs4Rand(Achs4Rand copy)
		{
			// Copies all five fields, so later setter calls on either object leave the other
			// unchanged; sharing the string is harmless because strings are immutable.
			this.duebel1ID = copy.duebel1ID;
			this.duebel2ID = copy.duebel2ID;
			this.reqAchsabstand = copy.reqAchsabstand;
			this.fuerRandabstand = copy.fuerRandabstand;
			this.textFuerRandabstand = copy.textFuerRandabstand;
		}

		public double ReqAchsabstand
		{
			get { return reqAchsabstand; }
			set { reqAchsabstand = value; }
		}

		public string TextFuerRandabstand
		{
			get { return textFuerRandabstand; }
			set { textFuerRandabstand = value; }
		}

		public double FuerRandabstand
		{
			get { return fuerRandabstand; }
			set { fuerRandabstand = value; }
		}
        // Anker
        public int Duebel1ID
        {
            get { return this.duebel1ID; }
            set { this.duebel1ID = value; }
        }
        // Anker
        public int Duebel2ID
        {
            get { return this.duebel2ID; }
            set { this.duebel2ID = value; }
        }


	}
}
