/*
 * Fills an object in two stages. The parameterless constructor puts every field at a default,
 * mostly -1.0 or null where a product has not supplied a value. The second constructor then stores
 * the selected ids and calls getZulassungswerte. That method picks a product setter by
 * ankerListeId, which overwrites the defaults it knows, then fills Av_hefMinEQ from Av_hefMin if
 * it is still unset, and raises property_Kap73 for a shallow embedment depth. get_As_Gewinde
 * derives av_As from av_MGewinde, so it only gives a result once av_MGewinde has been assigned.
 */
using System.Collections.Generic;

namespace AnchorDesign.Backend
{
    // Zulassungswerte der ETA-Dokumente
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Sets every field to its starting state. Any value a product setter does not overwrite
        /// keeps exactly what is assigned here.
        /// </summary>
        public Zulassungswerte()
        {
            // Flags that start true here, such as property_diameterFire, property_C2 or
            // property_tieferSetzen, stay true for every product whose setter leaves them
            // untouched.
            property_C1215 = false;
            property_crackedConcrete = false;
            property_variableAnchorageDepth = false;
            property_gapFilling = false;
            property_fire = false;
            property_diameterFire = true;
            property_seismic = false;
            property_C2 = true;
            property_mehrfach = false;
            property_sizeMehrfach = false;
            property_diameterEinzel = true;
            property_fatigue = false;
            property_fatigueBemI = false;
            property_steelMehrfach = false;
            property_Kap73 = false;
            property_diameterC1 = false;
            property_diameterC2 = false;
            property_steelC1 = false;
            property_steelC2 = false;
            property_AMKonterungAmBetonMoeglich = true;
            property_AMohneKonterungMoeglich = true;
            property_OhneReinigung = true;
            property_Diamantbohren = false;
            property_Spalten2 = false;
            property_ohneSpaltbewehrung = true;
            property_100Jahre = false;
            property_tieferSetzen = true;
            property_wassergefuellteBohrloecher = true;
            property_Innengewinde = false;

            gapDefault = false;
            av_Autobohrer = 2;
            av_ReingungsMethode = 0;
            av_Montage = 0;

            type_Rebar = false;
            type_ConcreteScrew = false;
            type_DropInAnchor = false;
            type_ChemicalAnchor = false;

            // -1 and null mark values that have not been supplied. getZulassungswerte compares
            // Av_hefMinEQ against -1.0 to detect this, so changing a default here changes what
            // counts as unset.
            av_Nummer = null;
            av_EAD = null;
            av_NummerUriMKTde = null;
            av_NummerUriMKTen = null;
            // av_MGewinde starts at -1, which matches no case in get_As_Gewinde, so av_As keeps
            // its -1.0 unless a real thread size is assigned first.
            av_MGewinde = -1;
            av_d0 = -1;
            av_d0alt = -1;
            av_dA_Anbauteil = -1.0;
            av_dA_Bohrloch = -1.0;
            av_hefMin = -1.0;
            av_hefMax = -1.0;
            av_hefMinEQ = -1.0;
            av_h1 = -1.0;
            av_h0 = -1.0;
            av_hnom = -1.0;
            av_df = -1.0;
            av_df_vm = -1.0;
            av_df_dm = -1.0;
            av_dfSeis = -1.0;
            av_Tinst = -1.0;
            typeCalc_RandAchs=0;
            av_smin = -1.0;
            av_c = -1.0;
            av_cmin = -1.0;
            av_cmin1 = -1.0;
            av_s = -1.0;
            av_tfixmin = -1.0;
            av_tfixminred = -1.0;
            av_tsk = -1.0;
            // av_tvs starts at 0.0 rather than the -1.0 used by its neighbours, so a test for -1.0
            // would never see it as unset.
            av_tvs = 0.0;
            av_Lig = -1.0;
            av_SW = -1;
            av_Mutterhoehe = -1.0;
            av_Mutterdurchmesser = -1.0;
            av_hmin_std = -1.0;
            av_hminR = -1.0;
            av_hmin_red = -1.0;
            // These gamma factors and av_k7 start at 1.0, not -1.0, so they are not marked as
            // unset.
            av_gammaInstN = 1.0;
            av_EModulStahl = 210000.0;
            av_NRks = -1.0;
            av_gammaMsN = -1.0;
            av_NRkp_cr = null;
            av_NRkp_ucr = null;
            av_powPsiC_cr=0.5;
            av_powPsiC_ucr=0.5;
            av_kcrN = 7.7;
            av_kucrN = 11.0;
            // Each instance gets its own new lists. Changing av_psi0sus or the temperature lists
            // on one object leaves other objects unaffected. av_psi0sus holds two entries and each
            // temperature list holds one.
            av_psi0sus = new List<double>() {0.6, 0.6};
            av_N0RkSp1_std = -1.0;
            av_ccrSp1_std = -1.0;
            av_N0RkSp2_std = -1.0;
            av_ccrSp2_std = -1.0;
            av_N0RkSp1_min = -1.0;
            av_ccrSp1_min = -1.0;
            av_N0RkSp2_min = -1.0;
            av_ccrSp2_min = -1.0;
            av_Asp = -1.0;
            av_hsp = -1.0;
            Av_gammaInstV = 1.0;
            av_Wel = -1.0;
            av_V0Rks = -1.0;
            av_gammaMsV = -1.0;
            av_k7 = 1.0;
            av_M0Rks = -1.0;
            av_gammaMsM = -1.0;
            av_k8 = -1.0;
            av_lf = -1.0;
            av_dnom = -1.0;
            av_As = -1.0;
            av_Fi = -1.0;
            av_ka = -1.0;
            av_gammaInst_eq1 = 1.0;
            av_NRks_eq1 = -1.0;
            av_gammaMsN_eq1 = -1.0;
            av_NRkp_eq1 = null;
            av_VRks_eq1 = -1.0;
            av_gammaMsV_eq1 = -1.0;
            av_gammaInst_eq2 = 1.0;
            av_NRks_eq2 = -1.0;
            av_gammaMsN_eq2 = -1.0;
            av_NRkp_eq2 = null;
            av_VRks_eq2 = -1.0;
            av_gammaMsV_eq2 = -1.0;
            Av_deltaNeq = -1.0;
            Av_deltaVeq = -1.0;
            av_fckMin = 20.0;
            av_fckMax = 50.0;
            av_fckMaxInstall = 50.0;

            av_LTemp = new List<double>() { 80.0 };
            av_KTemp = new List<double>() { 80.0 };
            // List-valued values that a product does not supply stay null, so any code that reads
            // them must handle null.
            av_tauRkcr = null;
            av_tauRkucr = null;
            av_tauRkC1 = null;
            av_tauRkC2 = null;
            av_NRksfi = null;
            av_VRksfi = null;
            av_M0Rksfi = null;
            av_NRkp_fi = null;
            av_N0Rkc_fi = null;
            av_dNRks0n = null;
            av_dVRks0n = null;
            av_nfatN = null;
            av_nfatV = null;
            av_psiFN = -1.0;
            av_psiFV = -1.0;
            av_alpha_sn = -1.0;
        }

        /// <summary>
        /// Runs the default constructor first through this(), so every field has its default before
        /// the lookup overwrites the product-specific ones.
        /// </summary>
        public Zulassungswerte(int ankerListeId, int ankerMaterialId, int ankerFestigkeitId, int kopfformId, int ankerDimensionId, double av_hef = -1) : this()
        {
            // The ids must be stored before getZulassungswerte runs, because its switch reads
            // ankerListeId.
            this.ankerListeId = ankerListeId;
            this.ankerMaterialId = ankerMaterialId;
            this.ankerFestigkeitId = ankerFestigkeitId;
            this.kopfformId = kopfformId;
            this.ankerDimensionId = ankerDimensionId;
            // If av_hef is omitted it stays -1, which the lookup treats as not supplied and does
            // not use to set property_Kap73.
            this.av_hef = av_hef;

            this.getZulassungswerte();
        }

        /// <summary>
        /// Applies the values for the current ankerListeId on top of whatever the fields hold, then
        /// derives Av_hefMinEQ and property_Kap73 from the result.
        /// </summary>
        public void getZulassungswerte()
        {
            // Without a view model, the method returns before any setter runs or any check
            // happens. The object then keeps its defaults, including property_Kap73 false even for
            // a small av_hef.
            if(MainWindow.mainViewModel == null) { return; }
            // This writes Bohrertyp on the shared view model, a change outside this object. It
            // happens on every lookup where the selected Bohrverfahren has Id 0, whatever the
            // anchor list.
            if(MainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                MainWindow.mainViewModel.Bohrertyp = 2;
            }

            // An ankerListeId that matches no case runs no setter. The fields keep their defaults,
            // but the two checks after the switch still run.
            switch (ankerListeId)
            {
                // Id 0 selects no product and only marks the anchorage depth as variable.
                case 0:
                    setLeer();
                    break;
                case 11000:
                    setB();
                    break;
                case 21000:
                    setBZ3();
                    break;
                case 22000:
                    setBZ3dyn();
                    break;
                case 41000:
                // These three ids share one setter, so they receive identical values.
                case 42000:
                case 43000:
                    setBZ_IG();
                    break;
                case 51000:
                    setE();
                    break;
                case 52000:
                    setES();
                    break;
                case 61000:
                case 62000:
                case 63000:
                    setSZ();
                    break;
                case 91000:
                    setVMZ_A();
                    break;
                case 92000:
                    setVMZ_IG();
                    break;
                case 93000:
                    setVMZ_Adyn();
                    break;
                case 101000:
                    setVMH_A();
                    break;
                case 102000:
                    setVMH_IG();
                    break;
                case 103000:
                    setVMH_Bst();
                    break;
                case 111000:
                    setVMUplus_A();
                    break;
                case 112000:
                    setVMUplus_IG();
                    break;
                case 113000:
                    setVMUplus_Bst();
                    break;
                case 121000:           
                    setVMEplus_A();
                    break;
                case 122000:
                    setVMEplus_IG();
                    break;
                case 123000:
                    setVMEplus_Bst();
                    break;
                case 131000:
                    setV_A();
                    break;
                case 141000:
                    setVZ_A();
                    break;
                case 142000:
                    setVZ_IG();
                    break;
            }
            // This runs after the setter, so a product-specific Av_hefMinEQ wins. The exact
            // comparison works because the default is assigned as the literal -1.0. If Av_hefMin
            // is also -1.0, Av_hefMinEQ stays -1.0.
            if (Equals(Av_hefMinEQ, -1.0))
            {
                Av_hefMinEQ = Av_hefMin;
            }
            // With av_hef 35 the flag becomes true, while with 40 it is left as it was. The flag
            // is never reset to false here, so repeated calls can only raise it.
            if(!Equals(av_hef, -1.0) && av_hef < 40)
            {
                property_Kap73 = true;
            }
        }

        private void setLeer()
        {
            // Only this flag changes, and every other field keeps the default from the
            // constructor.
            property_variableAnchorageDepth = true;
        }

        /// <summary>
        /// Maps the metric thread size in av_MGewinde to its stress area in av_As. The method reads
        /// nothing else, so it has to be called after av_MGewinde is set.
        /// </summary>
        private void get_As_Gewinde()
        {
            // For av_MGewinde 16, av_As becomes 156.7. A size not listed, such as 18 or the
            // default -1, matches no case and leaves av_As at whatever it already held.
            switch (av_MGewinde)
            {
                case 6:
                    av_As = 20.1;
                    break;
                case 8:
                    av_As = 36.6;
                    break;
                case 10:
                    av_As = 58.0;
                    break;
                case 12:
                    av_As = 84.3;
                    break;
                case 14:
                    av_As = 115.4;
                    break;
                case 16:
                    av_As = 156.7;
                    break;
                case 20:
                    av_As = 244.8;
                    break;
                case 24:
                    av_As = 352.5;
                    break;
                case 27:
                    av_As = 459.0;
                    break;
                case 30:
                    av_As = 560.6;
                    break;

            }
        }
    }
}
