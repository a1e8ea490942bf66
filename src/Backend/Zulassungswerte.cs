/*
 * Holds one set of approval values as mutable state. Every public property is a plain get/set over
 * its own private field, with no validation, conversion, events or cross-field logic, so a read
 * returns exactly what was last assigned. Until assigned, booleans read false, numbers read 0, and
 * strings and lists read null, so a caller cannot tell an unset value from a stored false or zero.
 * Values can be filled and read in any order. Nothing here derives one value from another, so
 * related values stay consistent only if the code that fills them keeps them so.
 */
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Private integer keys that start at 0. Unlike the fields below, no property wraps them,
        /// so code outside the class cannot read or set them through this type.
        /// </summary>
        private int ankerListeId;
        private int ankerMaterialId;
        private int ankerDimensionId;
        private int ankerFestigkeitId;
        private int kopfformId;
        
        /// <summary>
        /// The backing fields for this property and the next are declared further down, after the
        /// AM flags. C# lets a field be declared anywhere in the class, so their position has no
        /// effect on behaviour.
        /// </summary>
        public bool Property_OhneReinigung
        {
            get { return property_OhneReinigung; }
            set { property_OhneReinigung = value; }
        }

        public bool Property_Diamantbohren
        {
            get { return property_Diamantbohren; }
            set { property_Diamantbohren = value; }
        }

        /// <summary>
        /// Each flag below is a separate bool with no coupling. Setting one true neither clears nor
        /// implies another, so related flags agree only if the filling code sets them together.
        /// </summary>
        public bool Property_C1215
        {
            get { return property_C1215; }
            set { property_C1215 = value; }
        }

        private bool property_C1215;

        public bool Property_crackedConcrete
        {
            get { return property_crackedConcrete; }
            set { property_crackedConcrete = value; }
        }

        private bool property_crackedConcrete;

        public bool Property_variableAnchorageDepth
        {
            get { return property_variableAnchorageDepth; }
            set { property_variableAnchorageDepth = value; }
        }

        private bool property_variableAnchorageDepth;

        public bool Property_gapFilling
        {
            get { return property_gapFilling; }
            set { property_gapFilling = value; }
        }

        private bool property_gapFilling;

        /// <summary>
        /// Property_fire and Property_diameterFire are stored independently, so reading one tells
        /// nothing about the other. Property_fire also does not guarantee that any of the fire
        /// lists further down have been assigned.
        /// </summary>
        public bool Property_fire
        {
            get { return property_fire; }
            set { property_fire = value; }
        }

        private bool property_fire;

        public bool Property_diameterFire
        {
            get { return property_diameterFire; }
            set { property_diameterFire = value; }
        }

        private bool property_diameterFire;

        /// <summary>
        /// Property_seismic can be false while Property_C2, Property_diameterC1 or Property_steelC2
        /// are true. Nothing here makes the seismic flag a precondition for the others, so code
        /// that relies on that must check each flag itself.
        /// </summary>
        public bool Property_seismic
        {
            get { return property_seismic; }
            set { property_seismic = value; }
        }

        private bool property_seismic;

        public bool Property_C2
        {
            get { return property_C2; }
            set { property_C2 = value; }
        }

        private bool property_C2;

        public bool Property_diameterC1
        {
            get { return property_diameterC1; }
            set { property_diameterC1 = value; }
        }

        private bool property_diameterC1;

        public bool Property_diameterC2
        {
            get { return property_diameterC2; }
            set { property_diameterC2 = value; }
        }

        private bool property_diameterC2;

        public bool Property_steelC1
        {
            get { return property_steelC1; }
            set { property_steelC1 = value; }
        }

        private bool property_steelC1;

        public bool Property_steelC2
        {
            get { return property_steelC2; }
            set { property_steelC2 = value; }
        }

        private bool property_steelC2;

        /// <summary>
        /// Property_mehrfach, Property_sizeMehrfach, Property_diameterEinzel and
        /// Property_steelMehrfach are four independent booleans, each false until assigned.
        /// </summary>
        public bool Property_mehrfach
        {
            get { return property_mehrfach; }
            set { property_mehrfach = value; }
        }

        private bool property_mehrfach;

        public bool Property_sizeMehrfach
        {
            get { return property_sizeMehrfach; }
            set { property_sizeMehrfach = value; }
        }

        private bool property_sizeMehrfach;

        public bool Property_diameterEinzel
        {
            get { return property_diameterEinzel; }
            set { property_diameterEinzel = value; }
        }

        private bool property_diameterEinzel;

        public bool Property_steelMehrfach
        {
            get { return property_steelMehrfach; }
            set { property_steelMehrfach = value; }
        }

        private bool property_steelMehrfach;

        /// <summary>
        /// Property_fatigue being true does not mean Av_nfatN, Av_nfatV, Av_dNRks0n or Av_dVRks0n
        /// were filled. Those lists stay null until set, so readers that trust the flag alone can
        /// hit a NullReferenceException.
        /// </summary>
        public bool Property_fatigue
        {
            get { return property_fatigue; }
            set { property_fatigue = value; }
        }

        private bool property_fatigue;

        public bool Property_fatigueBemI
        {
            get { return property_fatigueBemI; }
            set { property_fatigueBemI = value; }
        }

        private bool property_fatigueBemI;

        public bool Property_Kap73
        {
            get { return property_Kap73; }
            set { property_Kap73 = value; }
        }

        private bool property_Kap73;

        /// <summary>
        /// The two AM flags are not mutually exclusive. Both, one or neither can be true, and both
        /// read false until the filling code assigns them.
        /// </summary>
        public bool Property_AMohneKonterungMoeglich
        {
            get { return property_AMohneKonterungMoeglich; }
            set { property_AMohneKonterungMoeglich = value; }
        }

        private bool property_AMohneKonterungMoeglich;

        public bool Property_AMKonterungAmBetonMoeglich
        {
            get { return property_AMKonterungAmBetonMoeglich; }
            set { property_AMKonterungAmBetonMoeglich = value; }
        }

        private bool property_AMKonterungAmBetonMoeglich;

        private bool property_OhneReinigung;

        private bool property_Diamantbohren;

        public bool Property_wassergefuellteBohrloecher
        {
            get { return property_wassergefuellteBohrloecher; }
            set { property_wassergefuellteBohrloecher = value; }
        }

        private bool property_wassergefuellteBohrloecher;

        public bool Property_Spalten2
        {
            get { return property_Spalten2; }
            set { property_Spalten2 = value; }
        }

        private bool property_Spalten2;

        public bool Property_ohneSpaltbewehrung
        {
            get { return property_ohneSpaltbewehrung; }
            set { property_ohneSpaltbewehrung = value; }
        }

        private bool property_ohneSpaltbewehrung;

        public bool Property_100Jahre
        {
            get { return property_100Jahre; }
            set { property_100Jahre = value; }
        }

        private bool property_100Jahre;

        public bool Property_tieferSetzen
        {
            get { return property_tieferSetzen; }
            set { property_tieferSetzen = value; }
        }

        private bool property_tieferSetzen;

        public bool Property_Innengewinde
        {
            get { return property_Innengewinde; }
            set { property_Innengewinde = value; }
        }

        private bool property_Innengewinde;

        /// <summary>
        /// An int selector that defaults to 0. There is no enum or range check here, so any int,
        /// including negative values, is kept exactly as given.
        /// </summary>
        public int Property_Bemessungsverfahren
        {
            get { return property_Bemessungsverfahren; }
            set { property_Bemessungsverfahren = value; }
        }

        private int property_Bemessungsverfahren;

        /// <summary>
        /// The four type flags are independent booleans, so more than one, or none at all, can be
        /// true at the same time. Nothing in this class picks one of them or resets the others when
        /// one is set.
        /// </summary>
        public bool Type_Rebar
        {
            get { return type_Rebar; }
            set { type_Rebar = value; }
        }

        private bool type_Rebar;

        /// <summary>
        /// The public name Type_Screw and its backing field type_ConcreteScrew differ. Search for
        /// both names when tracing where this flag is set or read.
        /// </summary>
        public bool Type_Screw
        {
            get { return type_ConcreteScrew; }
            set { type_ConcreteScrew = value; }
        }

        private bool type_ConcreteScrew;

        public bool Type_DropInAnchor
        {
            get { return type_DropInAnchor; }
            set { type_DropInAnchor = value; }
        }

        private bool type_DropInAnchor;

        public bool Type_ChemicalAnchor
        {
            get { return type_ChemicalAnchor; }
            set { type_ChemicalAnchor = value; }
        }

        private bool type_ChemicalAnchor;

        /// <summary>
        /// Min, max and install-max are separate doubles with no ordering enforced. Storing 50 as
        /// Av_fckMin and 20 as Av_fckMax keeps both unchanged, so any check that the minimum does
        /// not exceed the maximum must happen in the code that fills or reads them.
        /// </summary>
        public double Av_fckMin
        {
            get { return av_fckMin; }
            set { av_fckMin = value; }
        }

        private double av_fckMin;

        public double Av_fckMax
        {
            get { return av_fckMax; }
            set { av_fckMax = value; }
        }

        private double av_fckMax;

        public double Av_fckMaxInstall
        {
            get { return av_fckMaxInstall; }
            set { av_fckMaxInstall = value; }
        }

        private double av_fckMaxInstall;

        /// <summary>
        /// These three selectors are plain ints with default 0, so 0 is also what an unassigned
        /// value reads as. This class has no mapping from the numbers to named options.
        /// </summary>
        public int Av_Autobohrer
        {
            get { return av_Autobohrer; }
            set { av_Autobohrer = value; }
        }

        private int av_Autobohrer;

        public int Av_ReingungsMethode
        {
            get { return av_ReingungsMethode; }
            set { av_ReingungsMethode = value; }
        }

        private int av_ReingungsMethode;

        public int Av_Montage
        {
            get { return av_Montage; }
            set { av_Montage = value; }
        }

        private int av_Montage;

        /// <summary>
        /// SelectedHef is not clamped to Av_hefMin and Av_hefMax. With bounds of 60 and 200,
        /// assigning 250 stores 250 unchanged, and later changes to either bound do not adjust it.
        /// </summary>
        public double SelectedHef
        {
            get { return selectedHef; }
            set { selectedHef = value; }
        }

        private double selectedHef;

        /// <summary>
        /// The four strings default to null, not to an empty string. Calling string methods such as
        /// Length or Trim on them before assignment throws a NullReferenceException.
        /// </summary>
        public string Av_Nummer
        {
            get { return av_Nummer; }
            set { av_Nummer = value; }
        }

        private string av_Nummer;

        public string Av_NummerUriMKTde
        {
            get { return av_NummerUriMKTde; }
            set { av_NummerUriMKTde = value; }
        }

        private string av_NummerUriMKTde;

        public string Av_NummerUriMKTen
        {
            get { return av_NummerUriMKTen; }
            set { av_NummerUriMKTen = value; }
        }

        private string av_NummerUriMKTen;

        public string Av_EAD
        {
            get { return av_EAD; }
            set { av_EAD = value; }
        }

        private string av_EAD;

        /// <summary>
        /// Av_MGewinde is an int, so it holds whole numbers only. A double assigned to it must be
        /// cast explicitly, and the cast truncates.
        /// </summary>
        public int Av_MGewinde
        {
            get { return av_MGewinde; }
            set { av_MGewinde = value; }
        }

        private int av_MGewinde;

        public double Av_dA_Anbauteil
        {
            get { return av_dA_Anbauteil; }
            set { av_dA_Anbauteil = value; }
        }

        private double av_dA_Anbauteil;

        public double Av_dA_Bohrloch
        {
            get { return av_dA_Bohrloch; }
            set { av_dA_Bohrloch = value; }
        }

        private double av_dA_Bohrloch;

        /// <summary>
        /// Av_d0 and Av_d0alt are ints, while most other dimensions here are doubles. Assigning a
        /// double needs an explicit cast that truncates toward zero, so (int)13.9 stores 13.
        /// Arithmetic mixing them with doubles promotes the int to double, so 13 / 2.0 gives 6.5,
        /// while 13 / 2 in pure int arithmetic gives 6.
        /// </summary>
        public int Av_d0
        {
            get { return av_d0; }
            set { av_d0 = value; }
        }

        private int av_d0;

        public int Av_d0alt
        {
            get { return av_d0alt; }
            set { av_d0alt = value; }
        }

        private int av_d0alt;

        /// <summary>
        /// Av_hef, Av_hefMin and Av_hefMax are separate stored values. Av_hef is not checked
        /// against the bounds, and setting a bound does not move Av_hef or SelectedHef.
        /// </summary>
        public double Av_hef
        {
            get { return av_hef; }
            set { av_hef = value; }
        }

        private double av_hef;

        public double Av_hefMin
        {
            get { return av_hefMin; }
            set { av_hefMin = value; }
        }

        private double av_hefMin;

        public double Av_hefMax
        {
            get { return av_hefMax; }
            set { av_hefMax = value; }
        }

        private double av_hefMax;

        /// <summary>
        /// Av_hefMinEQ is its own field and does not fall back to Av_hefMin. If it is left unset,
        /// it reads 0 even when Av_hefMin holds a value.
        /// </summary>
        public double Av_hefMinEQ
        {
            get { return av_hefMinEQ; }
            set { av_hefMinEQ = value; }
        }

        private double av_hefMinEQ;

        public double Av_h1
        {
            get { return av_h1; }
            set { av_h1 = value; }
        }

        private double av_h1;

        public double Av_h0
        {
            get { return av_h0; }
            set { av_h0 = value; }
        }

        private double av_h0;

        public double Av_hnom
        {
            get { return av_hnom; }
            set { av_hnom = value; }
        }

        private double av_hnom;

        /// <summary>
        /// Av_df, Av_df_vm, Av_df_dm and Av_dfSeis are four independent values. None falls back to
        /// another when left at 0, so a reader that needs a fallback must code it.
        /// </summary>
        public double Av_df
        {
            get { return av_df; }
            set { av_df = value; }
        }

        private double av_df;

        public double Av_df_vm
        {
            get { return av_df_vm; }
            set { av_df_vm = value; }
        }

        private double av_df_vm;

        public double Av_df_dm
        {
            get { return av_df_dm; }
            set { av_df_dm = value; }
        }

        private double av_df_dm;

        public double Av_dfSeis
        {
            get { return av_dfSeis; }
            set { av_dfSeis = value; }
        }

        private double av_dfSeis;

        /// <summary>
        /// Installation and thickness values below are plain doubles. Negative or NaN values are
        /// stored without complaint.
        /// </summary>
        public double Av_Tinst
        {
            get { return av_Tinst; }
            set { av_Tinst = value; }
        }

        private double av_Tinst;

        public double Av_tfixmin
        {
            get { return av_tfixmin; }
            set { av_tfixmin = value; }
        }

        private double av_tfixmin;

        public double Av_tfixminred
        {
            get { return av_tfixminred; }
            set { av_tfixminred = value; }
        }

        private double av_tfixminred;

        public double Av_tsk
        {
            get { return av_tsk; }
            set { av_tsk = value; }
        }

        private double av_tsk;

        public double Av_tvs
        {
            get { return av_tvs; }
            set { av_tvs = value; }
        }

        private double av_tvs;

        public double Av_Lig
        {
            get { return av_Lig; }
            set { av_Lig = value; }
        }

        private double av_Lig;

        /// <summary>
        /// Av_SW is an int, while the nut height and diameters that follow are doubles. Keep this
        /// in mind when combining them, because integer-only arithmetic on Av_SW truncates.
        /// </summary>
        public int Av_SW
        {
            get { return av_SW; }
            set { av_SW = value; }
        }

        private int av_SW;

        public double Av_Mutterhoehe
        {
            get { return av_Mutterhoehe; }
            set { av_Mutterhoehe = value; }
        }

        private double av_Mutterhoehe;

        public double Av_Mutterdurchmesser
        {
            get { return av_Mutterdurchmesser; }
            set { av_Mutterdurchmesser = value; }
        }

        private double av_Mutterdurchmesser;

        public double Av_DurchmesserUScheibe
        {
            get { return av_DurchmesserUScheibe; }
            set { av_DurchmesserUScheibe = value; }
        }

        private double av_DurchmesserUScheibe;

        /// <summary>
        /// Av_hmin_Std is backed by av_hmin_std, in lower case. C# identifiers are case-sensitive,
        /// so a field named av_hmin_Std would be a different, undeclared identifier.
        /// </summary>
        public double Av_hmin
        {
            get { return av_hmin; }
            set { av_hmin = value; }
        }

        private double av_hmin;

        public double Av_hmin_Std
        {
            get { return av_hmin_std; }
            set { av_hmin_std = value; }
        }

        private double av_hmin_std;

        public double Av_hminR
        {
            get { return av_hminR; }
            set { av_hminR = value; }
        }

        private double av_hminR;

        /// <summary>
        /// TypeCalc_RandAchs is an int selector defaulting to 0. Like the other selectors, it
        /// carries no range check.
        /// </summary>
        public int TypeCalc_RandAchs
        {
            get { return typeCalc_RandAchs; }
            set { typeCalc_RandAchs = value; }
        }

        private int typeCalc_RandAchs;

        /// <summary>
        /// The spacing and edge values Av_smin, Av_c, Av_cmin, Av_cmin1 and Av_s are stored
        /// independently. No rule here keeps Av_cmin at or below Av_c, or Av_smin at or below Av_s.
        /// </summary>
        public double Av_smin
        {
            get { return av_smin; }
            set { av_smin = value; }
        }

        private double av_smin;

        public double Av_c
        {
            get { return av_c; }
            set { av_c = value; }
        }

        private double av_c;

        public double Av_cmin
        {
            get { return av_cmin; }
            set { av_cmin = value; }
        }

        private double av_cmin;

        public double Av_cmin1
        {
            get { return av_cmin1; }
            set { av_cmin1 = value; }
        }

        private double av_cmin1;

        public double Av_s
        {
            get { return av_s; }
            set { av_s = value; }
        }

        private double av_s;

        /// <summary>
        /// The two Apr_req values differ only by suffix and are filled separately. Setting one
        /// leaves the other at its previous value, which is 0 if it was never set.
        /// </summary>
        public double Av_Apr_req_g
        {
            get { return av_Apr_req_g; }
            set { av_Apr_req_g = value; }
        }

        private double av_Apr_req_g;

        public double Av_Apr_req_u
        {
            get { return av_Apr_req_u; }
            set { av_Apr_req_u = value; }
        }

        private double av_Apr_req_u;

        public double Av_hmin_red
        {
            get { return av_hmin_red; }
            set { av_hmin_red = value; }
        }

        private double av_hmin_red;

        /// <summary>
        /// Safety factors are stored like any other double. A factor left at its default of 0 reads
        /// as 0, and dividing a double by it gives Infinity (10.0 / 0 = +Infinity) or NaN (0.0 / 0)
        /// under IEEE rules rather than throwing an exception.
        /// </summary>
        public double Av_gammaInstN
        {
            get { return av_gammaInstN; }
            set { av_gammaInstN = value; }
        }

        private double av_gammaInstN;

        public double Av_EModulStahl
        {
            get { return av_EModulStahl; }
            set { av_EModulStahl = value; }
        }

        private double av_EModulStahl;

        public double Av_As
        {
            get { return av_As; }
            set { av_As = value; }
        }

        private double av_As;

        public double Av_Fi
        {
            get { return av_Fi; }
            set { av_Fi = value; }
        }

        private double av_Fi;

        public double Av_ka
        {
            get { return av_ka; }
            set { av_ka = value; }
        }

        private double av_ka;

        /// <summary>
        /// Av_NRks and Av_gammaMsN are written and read separately. Changing one does not rescale
        /// or reset the other.
        /// </summary>
        public double Av_NRks
        {
            get { return av_NRks; }
            set { av_NRks = value; }
        }

        private double av_NRks;

        public double Av_gammaMsN
        {
            get { return av_gammaMsN; }
            set { av_gammaMsN = value; }
        }

        private double av_gammaMsN;

        /// <summary>
        /// The getter hands out the stored List itself, and the setter keeps the reference it
        /// receives. Adding to or clearing the list through this property therefore changes it for
        /// every holder of that instance, and assigning the same list to Av_NRkp_ucr would make
        /// both properties share one list.
        /// </summary>
        public List<double> Av_NRkp_cr
        {
            get { return av_NRkp_cr; }
            set { av_NRkp_cr = value; }
        }

        private List<double> av_NRkp_cr;

        public List<double> Av_NRkp_ucr
        {
            get { return av_NRkp_ucr; }
            set { av_NRkp_ucr = value; }
        }

        private List<double> av_NRkp_ucr;

        /// <summary>
        /// The cracked and uncracked exponents are two separate doubles. Each reads 0 until set, so
        /// code using them as powers gets x^0 = 1 for an unassigned exponent.
        /// </summary>
        public double Av_powPsiC_cr
        {
            get { return av_powPsiC_cr; }
            set { av_powPsiC_cr = value; }
        }

        private double av_powPsiC_cr;

        public double Av_powPsiC_ucr
        {
            get { return av_powPsiC_ucr; }
            set { av_powPsiC_ucr = value; }
        }

        private double av_powPsiC_ucr;

        /// <summary>
        /// Av_kcrN and Av_kucrN are independent, and neither is derived from the cracked-concrete
        /// flag above.
        /// </summary>
        public double Av_kcrN
        {
            get { return av_kcrN; }
            set { av_kcrN = value; }
        }

        private double av_kcrN;

        public double Av_kucrN
        {
            get { return av_kucrN; }
            set { av_kucrN = value; }
        }

        private double av_kucrN;

        /// <summary>
        /// Av_psi0sus is null until assigned, so indexing or iterating it first throws. Its length
        /// is not tied to any other list in this class.
        /// </summary>
        public List<double> Av_psi0sus
        {
            get { return av_psi0sus; }
            set { av_psi0sus = value; }
        }

        private List<double> av_psi0sus;

        /// <summary>
        /// The four std values below are set independently of their _min counterparts further down.
        /// Neither set is derived from the other.
        /// </summary>
        public double Av_N0RkSp1_std
        {
            get { return av_N0RkSp1_std; }
            set { av_N0RkSp1_std = value; }
        }

        public double Av_N0RkSp2_std
        {
            get { return av_N0RkSp2_std; }
            set { av_N0RkSp2_std = value; }
        }

        public double Av_ccrSp1_std
        {
            get { return av_ccrSp1_std; }
            set { av_ccrSp1_std = value; }
        }

        public double Av_ccrSp2_std
        {
            get { return av_ccrSp2_std; }
            set { av_ccrSp2_std = value; }
        }

        /// <summary>
        /// These four backing fields are grouped together after their properties, unlike the
        /// one-field-after-each-property pattern elsewhere. Declaration order has no effect on
        /// behaviour.
        /// </summary>
        private double av_N0RkSp1_std;
        private double av_N0RkSp2_std;
        private double av_ccrSp1_std;
        private double av_ccrSp2_std;

        /// <summary>
        /// The _min values are separate from the _std values above. Leaving them unset makes them
        /// read 0, with no fallback to the std figures.
        /// </summary>
        public double Av_N0RkSp1_min
        {
            get { return av_N0RkSp1_min; }
            set { av_N0RkSp1_min = value; }
        }

        private double av_N0RkSp1_min;

        public double Av_N0RkSp2_min
        {
            get { return av_N0RkSp2_min; }
            set { av_N0RkSp2_min = value; }
        }

        private double av_N0RkSp2_min;

        public double Av_ccrSp1_min
        {
            get { return av_ccrSp1_min; }
            set { av_ccrSp1_min = value; }
        }

        private double av_ccrSp1_min;

        public double Av_ccrSp2_min
        {
            get { return av_ccrSp2_min; }
            set { av_ccrSp2_min = value; }
        }

        private double av_ccrSp2_min;

        /// <summary>
        /// Av_Asp and Av_hsp are two plain doubles, each 0 until assigned.
        /// </summary>
        public double Av_Asp
        {
            get { return av_Asp; }
            set { av_Asp = value; }
        }

        private double av_Asp;

        public double Av_hsp
        {
            get { return av_hsp; }
            set { av_hsp = value; }
        }

        private double av_hsp;

        /// <summary>
        /// The eq1 tension values are separate from the static Av_NRks and Av_gammaMsN. Filling the
        /// static values does not fill these, and the reverse is also true.
        /// </summary>
        public double Av_gammaInst_eq1
        {
            get { return av_gammaInst_eq1; }
            set { av_gammaInst_eq1 = value; }
        }

        private double av_gammaInst_eq1;

        public double Av_NRks_eq1
        {
            get { return av_NRks_eq1; }
            set { av_NRks_eq1 = value; }
        }

        private double av_NRks_eq1;

        public double Av_gammaMsN_eq1
        {
            get { return av_gammaMsN_eq1; }
            set { av_gammaMsN_eq1 = value; }
        }

        private double av_gammaMsN_eq1;

        /// <summary>
        /// Like the other list properties, Av_NRkp_eq1 is null until set. It shares the same
        /// instance with any caller that holds the assigned list.
        /// </summary>
        public List<double> Av_NRkp_eq1
        {
            get { return av_NRkp_eq1; }
            set { av_NRkp_eq1 = value; }
        }

        private List<double> av_NRkp_eq1;

        /// <summary>
        /// The eq2 values mirror the eq1 set but live in their own fields. Assigning eq1 leaves eq2
        /// at its previous values.
        /// </summary>
        public double Av_NRks_eq2
        {
            get { return av_NRks_eq2; }
            set { av_NRks_eq2 = value; }
        }

        private double av_NRks_eq2;

        public double Av_gammaMsN_eq2
        {
            get { return av_gammaMsN_eq2; }
            set { av_gammaMsN_eq2 = value; }
        }

        private double av_gammaMsN_eq2;

        public List<double> Av_NRkp_eq2
        {
            get { return av_NRkp_eq2; }
            set { av_NRkp_eq2 = value; }
        }

        private List<double> av_NRkp_eq2;

        /// <summary>
        /// Av_deltaNeq and Av_deltaVeq are two stored doubles, each defaulting to 0.
        /// </summary>
        public double Av_deltaNeq
        {
            get { return av_deltaNeq; }
            set { av_deltaNeq = value; }
        }

        private double av_deltaNeq;

        public double Av_deltaVeq
        {
            get { return av_deltaVeq; }
            set { av_deltaVeq = value; }
        }

        private double av_deltaVeq;

        /// <summary>
        /// Nothing keeps Av_dNRks0n, Av_dVRks0n, Av_nfatN and Av_nfatV the same length. A loop that
        /// indexes several of them with one counter must check each Count itself, or it can throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public List<double> Av_dNRks0n
        {
            get { return av_dNRks0n; }
            set { av_dNRks0n = value; }
        }

        private List<double> av_dNRks0n;

        public List<double> Av_dVRks0n
        {
            get { return av_dVRks0n; }
            set { av_dVRks0n = value; }
        }

        private List<double> av_dVRks0n;

        public List<double> Av_nfatN
        {
            get { return av_nfatN; }
            set { av_nfatN = value; }
        }

        private List<double> av_nfatN;

        public List<double> Av_nfatV
        {
            get { return av_nfatV; }
            set { av_nfatV = value; }
        }

        private List<double> av_nfatV;

        /// <summary>
        /// Av_psiFN and Av_psiFV are independent doubles with default 0.
        /// </summary>
        public double Av_psiFN
        {
            get { return av_psiFN; }
            set { av_psiFN = value; }
        }

        private double av_psiFN;

        public double Av_psiFV
        {
            get { return av_psiFV; }
            set { av_psiFV = value; }
        }

        private double av_psiFV;

        /// <summary>
        /// Av_alpha_sn is a single stored double, with no range check on assignment.
        /// </summary>
        public double Av_alpha_sn
        {
            get { return av_alpha_sn; }
            set { av_alpha_sn = value; }
        }

        private double av_alpha_sn;

        /// <summary>
        /// Av_gammaInstV is kept apart from Av_gammaInstN, so setting the N factor leaves this one
        /// at 0 unless it is assigned too.
        /// </summary>
        public double Av_gammaInstV
        {
            get { return av_gammaInstV; }
            set { av_gammaInstV = value; }
        }

        private double av_gammaInstV;

        /// <summary>
        /// Av_Wel, Av_V0Rks, Av_gammaMsV and Av_k7 are each stored as given, and none is computed
        /// from the others.
        /// </summary>
        public double Av_Wel
        {
            get { return av_Wel; }
            set { av_Wel = value; }
        }

        private double av_Wel;

        public double Av_V0Rks
        {
            get { return av_V0Rks; }
            set { av_V0Rks = value; }
        }

        private double av_V0Rks;

        public double Av_gammaMsV
        {
            get { return av_gammaMsV; }
            set { av_gammaMsV = value; }
        }

        private double av_gammaMsV;

        public double Av_k7
        {
            get { return av_k7; }
            set { av_k7 = value; }
        }

        private double av_k7;

        /// <summary>
        /// Av_M0Rks and Av_gammaMsM are separate from the shear values above. Setting V0Rks does
        /// not change M0Rks.
        /// </summary>
        public double Av_M0Rks
        {
            get { return av_M0Rks; }
            set { av_M0Rks = value; }
        }

        private double av_M0Rks;

        public double Av_gammaMsM
        {
            get { return av_gammaMsM; }
            set { av_gammaMsM = value; }
        }

        private double av_gammaMsM;

        public double Av_k8
        {
            get { return av_k8; }
            set { av_k8 = value; }
        }

        private double av_k8;

        /// <summary>
        /// Av_lf and Av_dnom are plain doubles with no relation enforced to the diameter values
        /// declared earlier.
        /// </summary>
        public double Av_lf
        {
            get { return av_lf; }
            set { av_lf = value; }
        }

        private double av_lf;

        public double Av_dnom
        {
            get { return av_dnom; }
            set { av_dnom = value; }
        }

        private double av_dnom;

        /// <summary>
        /// GapDefault and Property_gapFilling are separate booleans. Assigning one does not update
        /// the other.
        /// </summary>
        public bool GapDefault
        {
            get { return gapDefault; }
            set { gapDefault = value; }
        }

        private bool gapDefault;

        /// <summary>
        /// The eq1 shear values are separate from the static Av_V0Rks and Av_gammaMsV, and default
        /// to 0 until filled.
        /// </summary>
        public double Av_VRks_eq1
        {
            get { return av_VRks_eq1; }
            set { av_VRks_eq1 = value; }
        }

        private double av_VRks_eq1;

        public double Av_gammaMsV_eq1
        {
            get { return av_gammaMsV_eq1; }
            set { av_gammaMsV_eq1 = value; }
        }

        private double av_gammaMsV_eq1;

        /// <summary>
        /// Av_gammaInst_eq2 is independent of Av_gammaInst_eq1, so each must be assigned on its
        /// own.
        /// </summary>
        public double Av_gammaInst_eq2
        {
            get { return av_gammaInst_eq2; }
            set { av_gammaInst_eq2 = value; }
        }

        private double av_gammaInst_eq2;

        public double Av_VRks_eq2
        {
            get { return av_VRks_eq2; }
            set { av_VRks_eq2 = value; }
        }

        private double av_VRks_eq2;

        public double Av_gammaMsV_eq2
        {
            get { return av_gammaMsV_eq2; }
            set { av_gammaMsV_eq2 = value; }
        }

        private double av_gammaMsV_eq2;

        /// <summary>
        /// Each fire list is its own reference and is null until set. Their lengths are
        /// independent: Av_NRksfi could hold four entries while Av_VRksfi holds two, and nothing
        /// here aligns them.
        /// </summary>
        public List<double> Av_NRksfi
        {
            get { return av_NRksfi; }
            set { av_NRksfi = value; }
        }

        private List<double> av_NRksfi;

        public List<double> Av_VRksfi
        {
            get { return av_VRksfi; }
            set { av_VRksfi = value; }
        }

        private List<double> av_VRksfi;

        public List<double> Av_M0Rksfi
        {
            get { return av_M0Rksfi; }
            set { av_M0Rksfi = value; }
        }

        private List<double> av_M0Rksfi;

        public List<double> Av_NRkp_fi
        {
            get { return av_NRkp_fi; }
            set { av_NRkp_fi = value; }
        }

        private List<double> av_NRkp_fi;

        public List<double> Av_N0Rkc_fi
        {
            get { return av_N0Rkc_fi; }
            set { av_N0Rkc_fi = value; }
        }

        private List<double> av_N0Rkc_fi;

        /// <summary>
        /// Av_LTemp and Av_KTemp are two separate lists. A reader that pairs their entries by index
        /// relies on the filling code to give them equal lengths.
        /// </summary>
        public List<double> Av_LTemp
        {
            get { return av_LTemp; }
            set { av_LTemp = value; }
        }

        private List<double> av_LTemp;

        public List<double> Av_KTemp
        {
            get { return av_KTemp; }
            set { av_KTemp = value; }
        }

        private List<double> av_KTemp;

        /// <summary>
        /// The four bond-resistance lists are stored independently. Any of them can be null while
        /// the others are filled.
        /// </summary>
        public List<double> Av_tauRkucr
        {
            get { return av_tauRkucr; }
            set { av_tauRkucr = value; }
        }

        private List<double> av_tauRkucr;

        public List<double> Av_tauRkcr
        {
            get { return av_tauRkcr; }
            set { av_tauRkcr = value; }
        }

        private List<double> av_tauRkcr;

        public List<double> Av_tauRkC1
        {
            get { return av_tauRkC1; }
            set { av_tauRkC1 = value; }
        }

        private List<double> av_tauRkC1;

        public List<double> Av_tauRkC2
        {
            get { return av_tauRkC2; }
            set { av_tauRkC2 = value; }
        }

        private List<double> av_tauRkC2;

        /// <summary>
        /// Av_F0Rd is its own stored value. Assigning Av_F0Rk = 20 and Av_gammaM = 1.5 leaves
        /// Av_F0Rd at whatever it held before, or 0 if it was never set.
        /// </summary>
        public double Av_F0Rk
        {
            get { return av_F0Rk; }
            set { av_F0Rk = value; }
        }

        private double av_F0Rk;

        public double Av_F0Rd
        {
            get { return av_F0Rd; }
            set { av_F0Rd = value; }
        }

        private double av_F0Rd;

        public double Av_gammaM
        {
            get { return av_gammaM; }
            set { av_gammaM = value; }
        }

        private double av_gammaM;

        /// <summary>
        /// Av_scr and Av_ccr are two independent doubles. Neither is derived from the other or from
        /// Av_s and Av_c.
        /// </summary>
        public double Av_scr
        {
            get { return av_scr; }
            set { av_scr = value; }
        }

        private double av_scr;

        public double Av_ccr
        {
            get { return av_ccr; }
            set { av_ccr = value; }
        }

        private double av_ccr;

        /// <summary>
        /// Av_F0Rkfi is null until assigned. Like the other lists, it is shared by reference with
        /// whoever passed it in.
        /// </summary>
        public List<double> Av_F0Rkfi
        {
            get { return av_F0Rkfi; }
            set { av_F0Rkfi = value; }
        }

        private List<double> av_F0Rkfi;

        /// <summary>
        /// Av_scrfi and Av_ccrfi are separate from Av_scr and Av_ccr. Leaving them unset gives 0,
        /// not the non-fire values.
        /// </summary>
        public double Av_scrfi
        {
            get { return av_scrfi; }
            set { av_scrfi = value; }
        }

        private double av_scrfi;

        public double Av_ccrfi
        {
            get { return av_ccrfi; }
            set { av_ccrfi = value; }
        }

        private double av_ccrfi;
    }
}
