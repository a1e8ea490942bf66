/*
 * Renders the permit values of one Zulassungswerte object as a multi-line text, one "name: value"
 * line each, ending every line with "\n". Numeric values below zero and null strings count as
 * unset and produce no line, while flags and a few coefficients are always printed. Values kept
 * per temperature range are read at the index MainWindow.mainViewModel.SelectedTempBereich, so the
 * output depends on that global selection and needs the view model to exist whenever one of those
 * arrays is set. Seismic and fire values follow under fixed section headers.
 */
using AnchorDesign.Statics;
using System;
using System.Linq;

namespace AnchorDesign.Backend
{
    public partial class Zulassungswerte
    {
        #region [Methoden]

        /// <summary>
        /// Builds the text by appending to one string in a fixed order; nothing in the object is
        /// changed.
        /// </summary>
        public override string ToString()
        {
            string rueckgabe = "";
            // Zero is a valid value and is printed; only negative values are skipped. For example,
            // -1 yields nothing and 5 yields "ankerListeId: 5".
            rueckgabe += (ankerListeId < 0) ? "" : "ankerListeId: " + ankerListeId.ToString() + "\n";
            rueckgabe += (ankerMaterialId < 0) ? "" : "ankerMaterialId: " + ankerMaterialId.ToString() + "\n";
            rueckgabe += (ankerFestigkeitId < 0) ? "" : "ankerFestigkeitId: " + ankerFestigkeitId.ToString() + "\n";            
            rueckgabe += (kopfformId < 0) ? "" : "kopfformId: " + kopfformId.ToString() + "\n";
            rueckgabe += (ankerDimensionId < 0) ? "" : "ankerDimensionId: " + ankerDimensionId.ToString() + "\n";
            // Some labels differ from the field names, so search the output by label: av_Nummer
            // appears as "av_Zulassung", av_hmin_std as "av_hmin", and the gamma factors as
            // av_gammaMsz, av_gammaMsq and av_gammaMsm.
            rueckgabe += (av_Nummer == null) ? "" : "av_Zulassung: " + av_Nummer + "\n";
            rueckgabe += (av_EAD == null) ? "" : "av_EAD: " + av_EAD + "\n";

            // Every flag is printed whether true or false, so these lines always appear, unlike
            // the numeric ones above.
            rueckgabe += (property_C1215 == false) ? "property_C1215: false\n" : "property_C1215: true\n";
            rueckgabe += (property_crackedConcrete == false) ? "property_crackedConcrete: false\n" : "property_crackedConcrete: true\n";
            rueckgabe += (property_variableAnchorageDepth == false) ? "property_variableAnchorageDepth: false\n" : "property_variableAnchorageDepth: true\n";
            rueckgabe += (property_gapFilling == false) ? "property_gapFilling: false\n" : "property_gapFilling: true\n";
            rueckgabe += (gapDefault == false) ? "gapDefault: false\n" : "gapDefault: true\n";
            rueckgabe += (property_fire == false) ? "property_fire: false\n" : "property_fire: true\n";
            rueckgabe += (property_seismic == false) ? "property_seismic: false\n" : "property_seismic: true\n";
            rueckgabe += (property_diameterC1 == false) ? "property_diameterC1: false\n" : "property_diameterC1: true\n";
            rueckgabe += (property_diameterC2 == false) ? "property_diameterC2: false\n" : "property_diameterC2: true\n";
            rueckgabe += (property_steelC1 == false) ? "property_steelC1: false\n" : "property_steelC1: true\n";
            rueckgabe += (property_steelC2 == false) ? "property_steelC2: false\n" : "property_steelC2: true\n";
            // The two mounting flags are printed without the "Moeglich" ending of their field
            // names.
            rueckgabe += (property_AMKonterungAmBetonMoeglich == false) ? "property_AMKonterungAmBeton: false\n" : "property_AMKonterungAmBeton: true\n";
            rueckgabe += (property_AMohneKonterungMoeglich == false) ? "property_AMohneKonterung: false\n" : "property_AMohneKonterung: true\n";
            rueckgabe += (property_OhneReinigung == false) ? "property_OhneReinigung: false\n" : "property_OhneReinigung: true\n";
            rueckgabe += (property_Diamantbohren == false) ? "property_Diamantbohren: false\n" : "property_Diamantbohren: true\n";
            rueckgabe += (property_Spalten2 == false) ? "property_Spalten2: false\n" : "property_Spalten2: true\n";
            rueckgabe += (property_100Jahre == false) ? "property_100Jahre: false\n" : "property_100Jahre: true\n";
            rueckgabe += (property_tieferSetzen == false) ? "property_tieferSetzen: false\n" : "property_tieferSetzen: true\n";
            rueckgabe += (av_MGewinde < 0) ? "" : "av_MGewinde: " + av_MGewinde.ToString() + "\n";
            rueckgabe += (av_d0 < 0) ? "" : "av_d0: " + av_d0.ToString() + "\n";
            rueckgabe += (av_dA_Anbauteil < 0) ? "" : "av_dA_Anbauteil: " + av_dA_Anbauteil.ToString() + "\n";
            rueckgabe += (av_dA_Bohrloch < 0) ? "" : "av_dA_Bohrloch: " + av_dA_Bohrloch.ToString() + "\n";
            // These six values have no unset check and are printed even when negative.
            rueckgabe += "av_Autobohrer: " + av_Autobohrer.ToString() + "\n";
            rueckgabe += "av_ReingungsMethode: " + av_ReingungsMethode.ToString() + "\n";
            rueckgabe += "av_Montage: " + av_Montage.ToString() + "\n";
            rueckgabe += "av_fckMin: " + av_fckMin.ToString() + "\n";
            rueckgabe += "av_fckMax: " + av_fckMax.ToString() + "\n";
            rueckgabe += "av_fckMaxInstall: " + av_fckMaxInstall.ToString() + "\n";
            // av_LTemp, av_KTemp and av_psi0sus are enumerated without a null check, so each must
            // be non-null, and an empty one just adds no lines. With two elements, this loop adds
            // "av_LTemp[0]: …" and "av_LTemp[1]: …".
            for(int i = 0; i < av_LTemp.Count(); i++)
            {
                rueckgabe += "av_LTemp[" + i.ToString() + "]: " + av_LTemp[i].ToString() + "\n";
            }
            for (int i = 0; i < av_KTemp.Count(); i++)
            {
                rueckgabe += "av_KTemp[" + i.ToString() + "]: " + av_KTemp[i].ToString() + "\n";
            }
            rueckgabe += (av_hef < 0) ? "" : "av_hef: " + av_hef.ToString() + "\n";
            rueckgabe += (av_hefMin < 0) ? "" : "av_hefMin: " + av_hefMin.ToString() + "\n";
            rueckgabe += (av_hefMax < 0) ? "" : "av_hefMax: " + av_hefMax.ToString() + "\n";
            rueckgabe += (av_h0 < 0) ? "" : "av_h0: " + av_h0.ToString() + "\n";
            rueckgabe += (av_h1 < 0) ? "" : "av_h1: " + av_h1.ToString() + "\n";
            rueckgabe += (av_hnom < 0) ? "" : "av_hnom: " + av_hnom.ToString() + "\n";
            rueckgabe += (av_df < 0) ? "" : "av_df: " + av_df.ToString() + "\n";
            rueckgabe += (av_df_vm < 0) ? "" : "av_df_vm: " + av_df_vm.ToString() + "\n";
            rueckgabe += (av_df_dm < 0) ? "" : "av_df_dm: " + av_df_dm.ToString() + "\n";
            rueckgabe += (av_Tinst < 0) ? "" : "av_Tinst: " + av_Tinst.ToString() + "\n";
            rueckgabe += (av_tfixmin < 0) ? "" : "av_tfixmin: " + av_tfixmin.ToString() + "\n";
            rueckgabe += (av_tsk < 0) ? "" : "av_tsk: " + av_tsk.ToString() + "\n";
            rueckgabe += (av_SW < 0) ? "" : "av_SW: " + av_SW.ToString() + "\n";
            rueckgabe += (av_hmin_std < 0) ? "" : "av_hmin: " + av_hmin_std.ToString() + "\n";
            rueckgabe += (av_hminR < 0) ? "" : "av_hminR: " + av_hminR.ToString() + "\n";
            rueckgabe += (av_smin < 0) ? "" : "av_smin: " + av_smin.ToString() + "\n";
            rueckgabe += (av_c < 0) ? "" : "av_c: " + av_c.ToString() + "\n";
            rueckgabe += (av_cmin < 0) ? "" : "av_cmin: " + av_cmin.ToString() + "\n";
            rueckgabe += (av_s < 0) ? "" : "av_s: " + av_s.ToString() + "\n";
            rueckgabe += (av_hmin_red < 0) ? "" : "av_hmin_red: " + av_hmin_red.ToString() + "\n";

            rueckgabe += "av_gammaInstN: " + av_gammaInstN.ToString() + "\n";
            rueckgabe += "av_EModulStahl: " + av_EModulStahl.ToString() + "\n";
            rueckgabe += (av_NRks < 0) ? "" : "av_NRks: " + av_NRks.ToString() + "\n";
            rueckgabe += (av_gammaMsN < 0) ? "" : "av_gammaMsz: " + av_gammaMsN.ToString() + "\n";
            // Only the element for the selected temperature range is shown, and a null array skips
            // the line. The array must be long enough for that index, or the indexer throws.
            if(av_NRkp_cr != null) { rueckgabe += (av_NRkp_cr[MainWindow.mainViewModel.SelectedTempBereich] < 0) ? "" : "av_NRkp_cr: " + av_NRkp_cr[MainWindow.mainViewModel.SelectedTempBereich].ToString() + "\n"; }
            if (av_NRkp_ucr != null) { rueckgabe += (av_NRkp_ucr[MainWindow.mainViewModel.SelectedTempBereich] < 0) ? "" : "av_NRkp_ucr: " + av_NRkp_ucr[MainWindow.mainViewModel.SelectedTempBereich].ToString() + "\n"; }
            for (int i = 0; i < av_psi0sus.Count(); i++)
            {
                rueckgabe += "av_psi0sus[" + i.ToString() + "]: " + av_psi0sus[i].ToString() + "\n";
            }
            rueckgabe += "av_powPsiC_cr: " + av_powPsiC_cr.ToString() + "\n";
            rueckgabe += "av_powPsiC_ucr: " + av_powPsiC_ucr.ToString() + "\n";
            rueckgabe += "av_kcrN: " + av_kcrN.ToString() + "\n";
            rueckgabe += "av_kucrN: " + av_kucrN.ToString() + "\n";
            // The _std suffix is dropped in the labels and the number is set off by an underscore,
            // as in "av_N0RkSp_1".
            rueckgabe += (av_N0RkSp1_std < 0) ? "" : "av_N0RkSp_1: " + av_N0RkSp1_std.ToString() + "\n";
            rueckgabe += (av_N0RkSp2_std < 0) ? "" : "av_N0RkSp_2: " + av_N0RkSp2_std.ToString() + "\n";
            rueckgabe += (av_ccrSp1_std < 0) ? "" : "av_ccrSp_1: " + av_ccrSp1_std.ToString() + "\n";
            rueckgabe += (av_ccrSp2_std < 0) ? "" : "av_ccrSp_2: " + av_ccrSp2_std.ToString() + "\n";

            rueckgabe += (av_V0Rks < 0) ? "" : "av_V0Rks: " + av_V0Rks.ToString() + "\n";
            // Read through the property Av_gammaInstV rather than a field and printed without an
            // unset check.
            rueckgabe += "av_gammaInstV: " + Av_gammaInstV.ToString() + "\n";
            rueckgabe += (av_gammaMsV < 0) ? "" : "av_gammaMsq: " + av_gammaMsV.ToString() + "\n";
            rueckgabe += "av_k7: " + av_k7.ToString() + "\n";
            rueckgabe += (av_M0Rks < 0) ? "" : "av_M0Rks: " + av_M0Rks.ToString() + "\n";
            rueckgabe += (av_gammaMsM < 0) ? "" : "av_gammaMsm: " + av_gammaMsM.ToString() + "\n";
            rueckgabe += (av_k8 < 0) ? "" : "av_k8: " + av_k8.ToString() + "\n";
            rueckgabe += (av_lf < 0) ? "" : "av_lf: " + av_lf.ToString() + "\n";
            rueckgabe += (av_dnom < 0) ? "" : "av_dnom: " + av_dnom.ToString() + "\n";
            // The header is printed even when every seismic value below is unset.
            rueckgabe += "--- Seismic ---\n";
            rueckgabe += (av_NRks_eq1 < 0) ? "" : "av_NRks_eq1: " + av_NRks_eq1.ToString() + "\n";
            rueckgabe += (av_gammaMsN_eq1 < 0) ? "" : "av_gammaMsz_eq1: " + av_gammaMsN_eq1.ToString() + "\n";
            rueckgabe += (av_NRks_eq2 < 0) ? "" : "av_NRks_eq2: " + av_NRks_eq2.ToString() + "\n";
            rueckgabe += (av_gammaMsN_eq2 < 0) ? "" : "av_gammaMsz_eq2: " + av_gammaMsN_eq2.ToString() + "\n";
            // Indexed by the selected temperature range, like the cracked and uncracked values
            // above.
            if (av_NRkp_eq1 != null) { rueckgabe += (av_NRkp_eq1[MainWindow.mainViewModel.SelectedTempBereich] < 0) ? "" : "av_NRkp_eq1: " + av_NRkp_eq1[MainWindow.mainViewModel.SelectedTempBereich].ToString() + "\n"; }
            if (av_NRkp_eq2 != null) { rueckgabe += (av_NRkp_eq2[MainWindow.mainViewModel.SelectedTempBereich] < 0) ? "" : "av_NRkp_eq2: " + av_NRkp_eq2[MainWindow.mainViewModel.SelectedTempBereich].ToString() + "\n"; }
            // Like the seismic header, this one always appears.
            rueckgabe += "--- Brandbeanspruchung ---\n";
            // Each fire array is read at indices 0 to 3, labeled R30, R60, R90 and R120, so a
            // non-null array needs at least four elements.
            if (av_NRksfi != null) { rueckgabe += (av_NRksfi[0] < 0) ? "" : "av_NRks_R30: " + av_NRksfi[0].ToString() + "\n"; }
            if (av_NRksfi != null) { rueckgabe += (av_NRksfi[1] < 0) ? "" : "av_NRks_R60: " + av_NRksfi[1].ToString() + "\n"; }
            if (av_NRksfi != null) { rueckgabe += (av_NRksfi[2] < 0) ? "" : "av_NRks_R90: " + av_NRksfi[2].ToString() + "\n"; }
            if (av_NRksfi != null) { rueckgabe += (av_NRksfi[3] < 0) ? "" : "av_NRks_R120: " + av_NRksfi[3].ToString() + "\n"; }
            if (av_VRksfi != null) { rueckgabe += (av_VRksfi[0] < 0) ? "" : "av_VRks_R30: " + av_VRksfi[0].ToString() + "\n"; }
            if (av_VRksfi != null) { rueckgabe += (av_VRksfi[1] < 0) ? "" : "av_VRks_R60: " + av_VRksfi[1].ToString() + "\n"; }
            if (av_VRksfi != null) { rueckgabe += (av_VRksfi[2] < 0) ? "" : "av_VRks_R90: " + av_VRksfi[2].ToString() + "\n"; }
            if (av_VRksfi != null) { rueckgabe += (av_VRksfi[3] < 0) ? "" : "av_VRks_R120: " + av_VRksfi[3].ToString() + "\n"; }
            if (av_M0Rksfi != null) { rueckgabe += (av_M0Rksfi[0] < 0) ? "" : "av_M0Rks_R30: " + av_M0Rksfi[0].ToString() + "\n"; }
            if (av_M0Rksfi != null) { rueckgabe += (av_M0Rksfi[1] < 0) ? "" : "av_M0Rks_R60: " + av_M0Rksfi[1].ToString() + "\n"; }
            if (av_M0Rksfi != null) { rueckgabe += (av_M0Rksfi[2] < 0) ? "" : "av_M0Rks_R90: " + av_M0Rksfi[2].ToString() + "\n"; }
            if (av_M0Rksfi != null) { rueckgabe += (av_M0Rksfi[3] < 0) ? "" : "av_M0Rks_R120: " + av_M0Rksfi[3].ToString() + "\n"; }

            // The result always ends with a line break and is never empty, because the flags and
            // headers are always appended.
            return rueckgabe;
        }

        #endregion

    }
}
