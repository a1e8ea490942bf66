/*
 * Computes tension-side utilisation ratios for an anchor layout and writes them into an
 * ErgebnisViewModel. It covers steel and pull-out checks, fatigue variants, combined
 * pull-out/concrete, concrete cone for groups and for single anchors, a second cone variant,
 * splitting, plate stress and comparisons between a stored result and the current one. Every check
 * reads the selected anchor and inputs through two static view-model references, takes per-anchor
 * loads from DuebelListe, and folds its ratio into StatusNdMax and StatusMax with Math.Max.
 * Concrete and splitting checks first group tensioned anchors whose square windows overlap. They
 * then measure a projected area per group with WPF geometries, multiply a base resistance by
 * reduction factors, and keep the group with the largest ratio. Several checks read values left by
 * earlier ones, and a ratio of -1 marks a check that was not assessed.
 */
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View.Views.CustomMessageBox;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.Calculation
{
    /// <summary>
    /// All members are static and the class is abstract, so it is used only through its static
    /// methods; each public check takes the result view model by ref and fills its properties in
    /// place.
    /// </summary>
    public abstract class CalcZuglasten
    {

        /// <summary>
        /// mvm and ivm are read once, when the class is first used; if MainWindow.mainViewModel or
        /// its InputViewModel is replaced later, these fields still point at the objects present at
        /// that moment.
        /// </summary>
        private static MainViewModel mvm = MainWindow.mainViewModel;
        private static InputViewModel ivm = MainWindow.mainViewModel.InputViewModel;


        /// <summary>
        /// Steel tension check: picks characteristic resistance N0Rks and partial factor GammaMsN
        /// by the selected action Id, derives NRds = NRks / GammaMsN and compares tension against
        /// it. Example: N0Rks 50 and GammaMsN 1.5 give NRds ≈ 33.33, and MaxZuglast 20 then gives
        /// StatusNds 0.6.
        /// </summary>
        public static void statusStahlZug(ref ErgebnisViewModel evm)
        {
            switch (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id)
            {
                case 1:
                    // For action Id 1 the SelectedSeismLeistungskat Id chooses the _eq1 or _eq2
                    // anchor values; any other category Id leaves N0Rks and GammaMsN at whatever
                    // they held before the call.
                    switch (ivm.SelectedSeismLeistungskat.Id)
                    {
                        case 1:
                            evm.N0Rks = mvm.SelectedAnchor.Av_NRks_eq1;
                            evm.GammaMsN = mvm.SelectedAnchor.Av_gammaMsN_eq1;
                            break;
                        case 2:
                            evm.N0Rks = mvm.SelectedAnchor.Av_NRks_eq2;
                            evm.GammaMsN = mvm.SelectedAnchor.Av_gammaMsN_eq2;
                            break;
                    }
                    break;
                case 2:
                    evm.GammaMsN = 1;
                    // Action Id 2 uses a partial factor of 1 and reads the Av_NRksfi table at
                    // SelectedFws.Id - 1, so Fws Ids are expected to start at 1 and stay within
                    // the table length.
                    evm.N0Rks = mvm.SelectedAnchor.Av_NRksfi[ivm.SelectedFws.Id - 1];
                    break;
                default:
                    evm.N0Rks = mvm.SelectedAnchor.Av_NRks;
                    evm.GammaMsN = mvm.SelectedAnchor.Av_gammaMsN;
                    break;
            }
            evm.NRks = evm.N0Rks;
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                // Only action Id 1 reduces the resistance, by AlphaEqNs and RedFactDeltaNeq, which
                // must already be set on evm. Example: 50 × 0.8 × 1.0 gives NRks 40.
                evm.NRks = evm.N0Rks * evm.AlphaEqNs * evm.RedFactDeltaNeq;
            }
            evm.NRds = evm.NRks / evm.GammaMsN;

            // Without tension forces the check is marked -1 and the maxima stay untouched; NRds is
            // still computed above, so it is available for display either way.
            if (!evm.ZugkraefteVorhanden)
            {
                evm.StatusNds = -1;
                return;
            }

            // Fills NEdi from each anchor's selected load and a per-anchor ratio StatusNdsi, where
            // a negative Nzd counts as zero. Both arrays are indexed by position in DuebelListe
            // and need at least that many entries; statusHerausziehen and the
            // stored-versus-current comparisons read NEdi later.
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                evm.NEdi[i] = mvm.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Nzd;
                evm.StatusNdsi[i] = Math.Round(Math.Max(0, evm.NEdi[i]) / evm.NRds, 4);
                if (evm.StatusNds < evm.StatusNdsi[i])
                {
                    evm.StatusNds = evm.StatusNdsi[i];
                }
            }

            // The reported ratio is taken from MaxZuglast, which must be set on evm before this
            // call; it is rounded to four decimals like every ratio in this class.
            evm.StatusNds = Math.Round(evm.MaxZuglast / evm.NRds, 4);

            // StatusNdMax collects the highest tension ratio and StatusMax the highest overall;
            // both only grow inside these methods, so a new run needs them lowered beforehand.
            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNds);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Fatigue steel check without static-load interaction: the design fatigue resistance
        /// NRds0n is the Av_dNRks0n entry at LastZyklus divided by GammaMsfat, and each anchor's
        /// load range is compared against PsiFN × NRds0n. Example: table value 12 and GammaMsfat
        /// 1.2 give NRds0n 10; with PsiFN 0.9 and DeltaNEd 4.5 the ratio is 0.5.
        /// </summary>
        public static void statusStahlZugDynaII(ref ErgebnisViewModel evm)
        {

            // The anchor's PsiFN applies only when more than one anchor is in tension; a single
            // tensioned anchor uses 1.
            if (evm.AnzZugduebel > 1)
            {
                evm.PsiFN = mvm.SelectedAnchor.Av_psiFN;
            }
            else
            {
                evm.PsiFN = 1;
            }
            evm.GammaMsNfatn = evm.GammaMsfat;

            // LastZyklus must be a valid index into Av_dNRks0n.
            evm.NRds0n = mvm.SelectedAnchor.Av_dNRks0n[evm.LastZyklus] / evm.GammaMsNfatn;

            if (!evm.ZugkraefteVorhanden)
            {
                evm.StatusNds = -1;
                return;
            }

            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // Loads come from each anchor's entry for the selected combination Id rather than
                // from SelectedEinwirkungDuebel; only the load range DNEdi enters the ratio, with
                // negative values counted as zero.
                evm.NElodi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).NElod;
                evm.NRdsEn[i] = evm.NRds0n;
                evm.DNEdi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaNEd;
                evm.StatusNdsi[i] = Math.Round(Math.Max(0, evm.DNEdi[i]) / (evm.PsiFN * evm.NRdsEn[i]), 4);
                // StatusNds keeps its value on entry as the starting maximum, and MaxZuglast is
                // replaced by the load range of the anchor whose ratio exceeds it, so afterwards
                // MaxZuglast holds a load range rather than a static tension.
                if (evm.StatusNds < evm.StatusNdsi[i])
                {
                    evm.StatusNds = evm.StatusNdsi[i];
                    evm.MaxZuglast = evm.DNEdi[i];
                }
            }
            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNds);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);

        }

        /// <summary>
        /// Fatigue steel check with static-load interaction. The fatigue partial factor is
        /// interpolated when Property_fatigueBemI is set, and each anchor's fatigue resistance
        /// shrinks with its static load. It leaves NElodi, DNEdi, PsiFN, GammaMsN, GammaMsNfatn and
        /// MassgZugNr on evm, which statusHerausziehenDynaI_VMZ reads, so it must run first.
        /// </summary>
        public static void statusStahlZugDynaI(ref ErgebnisViewModel evm)
        {
            if (evm.AnzZugduebel > 1)
            {
                evm.PsiFN = mvm.SelectedAnchor.Av_psiFN;
            }
            else
            {
                evm.PsiFN = 1;
            }
            evm.GammaMsN = mvm.SelectedAnchor.Av_gammaMsN;

            if (mvm.SelectedAnchor.Property_fatigueBemI)
            {
                // Linear interpolation between GammaMsfat and GammaMsN by where the table value at
                // LastZyklus lies between entries 8 and 0. Example: GammaMsfat 1.35, GammaMsN 1.5,
                // entries [0] 30, [8] 10, [LastZyklus] 20 give 1.35 + 0.15 × 10 / 20 = 1.425.
                // LastZyklus 8 yields GammaMsfat and 0 yields GammaMsN; entries 0 and 8 must
                // differ.
                evm.GammaMsNfatn = evm.GammaMsfat + (evm.GammaMsN - evm.GammaMsfat) * (mvm.SelectedAnchor.Av_dNRks0n[evm.LastZyklus] - mvm.SelectedAnchor.Av_dNRks0n[8]) / (mvm.SelectedAnchor.Av_dNRks0n[0] - mvm.SelectedAnchor.Av_dNRks0n[8]);
            }
            else
            {
                evm.GammaMsNfatn = evm.GammaMsfat;
            }

            // The static design resistance uses table entry 0 with the static factor; it is the
            // denominator of the interaction term in the loop.
            evm.NRds = mvm.SelectedAnchor.Av_dNRks0n[0] / evm.GammaMsN;
            evm.NRds0n = mvm.SelectedAnchor.Av_dNRks0n[evm.LastZyklus] / evm.GammaMsNfatn;

            if (!evm.ZugkraefteVorhanden)
            {
                evm.StatusNds = -1;
                return;
            }

            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                evm.NElodi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).NElod;
                // Reduces the fatigue resistance by the share of static resistance already used by
                // this anchor. Example: NRds0n 14, NElod 5, NRds 20 give 14 × (1 - 0.25) = 10.5; a
                // NElod equal to NRds drives the resistance to zero.
                evm.NRdsEn[i] = evm.NRds0n * (1 - evm.NElodi[i] / evm.NRds);
                evm.DNEdi[i] = mvm.DuebelListe.ElementAt(i).GetEinwirkungDuebelByID(ivm.SelectedEinwirkungen.Id).DeltaNEd;
                evm.StatusNdsi[i] = Math.Round(Math.Max(0, evm.DNEdi[i]) / (evm.PsiFN * evm.NRdsEn[i]), 4);
                if (evm.StatusNds < evm.StatusNdsi[i])
                {
                    evm.StatusNds = evm.StatusNdsi[i];
                    evm.MaxZuglast = evm.DNEdi[i];
                    // MassgZugNr records the anchor with the highest ratio; the pull-out fatigue
                    // check reports its own ratio at this same index.
                    evm.MassgZugNr = i;
                }
            }

            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNds);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Pull-out counterpart of statusStahlZugDynaI with the same interaction formula. Its
        /// resistances are taken from the Av_dNRks0n table with GammaMsN and GammaMsNfatn, and it
        /// reuses NElodi, DNEdi, PsiFN and MassgZugNr from that method. It reports the ratio of the
        /// anchor that governed the steel check rather than the largest pull-out ratio.
        /// </summary>
        public static void statusHerausziehenDynaI_VMZ(ref ErgebnisViewModel evm)
        {
            // BetonZustand Id 0 selects the _cr table and any other Id the _ucr table, both
            // indexed by SelectedTempBereich.
            if (ivm.SelectedBetonZustand.Id == 0)
            {
                evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_cr[mvm.SelectedTempBereich];
            }
            else
            {
                evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_ucr[mvm.SelectedTempBereich];
            }

            evm.NRdp = mvm.SelectedAnchor.Av_dNRks0n[0] / evm.GammaMsN;
            evm.NRdp0n = mvm.SelectedAnchor.Av_dNRks0n[evm.LastZyklus] / evm.GammaMsNfatn;

            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // Same reduction as in the steel check: NRdp0n × (1 - NElod / NRdp) per anchor.
                // Example: 14 × (1 - 5 / 20) = 10.5.
                evm.NRdpEn[i] = evm.NRdp0n * (1 - evm.NElodi[i] / evm.NRdp);
                evm.StatusNdpi[i] = Math.Round(Math.Max(0, evm.DNEdi[i]) / (evm.PsiFN * evm.NRdpEn[i]), 4);
            }

            // MassgZugNr must be a valid index left by the preceding steel fatigue check.
            evm.StatusNdp = evm.StatusNdpi[evm.MassgZugNr];

            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdp);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Pull-out check. NRkp and GammaMp are chosen per action Id, NRdp = NRkp × PsiC / GammaMp
        /// is compared against MaxZuglast, and per-anchor ratios go to StatusNdpi. NEdi (DNEdi for
        /// action Id 3), MaxZuglast, PsiC, GammaC and PsiFN must be set on evm beforehand.
        /// </summary>
        public static void statusHerausziehen(ref ErgebnisViewModel evm)
        {
            switch (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id)
            {
                case 0:
                case 3:
                    // Action Ids 0 and 3 share the static values: GammaMp = Av_gammaInstN ×
                    // GammaC, and the BetonZustand Id picks the _cr (Id 0) or _ucr table.
                    evm.GammaMp = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;
                    if (ivm.SelectedBetonZustand.Id == 0)
                    {
                        evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_cr[mvm.SelectedTempBereich];
                    }
                    else
                    {
                        evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_ucr[mvm.SelectedTempBereich];
                    }
                    evm.NRkp = evm.N0Rkp;
                    break;
                case 1:
                    // SelectedSeismLeistungskat Ids other than 1 and 2 leave N0Rkp and GammaMp
                    // from before, and the reduction by AlphaEqNp and RedFactDeltaNeq is then
                    // applied to that earlier N0Rkp.
                    switch (ivm.SelectedSeismLeistungskat.Id)
                    {
                        case 1:
                            evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_eq1[mvm.SelectedTempBereich];
                            evm.GammaMp = mvm.SelectedAnchor.Av_gammaInst_eq1 * evm.GammaC;
                            break;
                        case 2:
                            evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_eq2[mvm.SelectedTempBereich];
                            evm.GammaMp = mvm.SelectedAnchor.Av_gammaInst_eq2 * evm.GammaC;
                            break;
                    }
                    evm.NRkp = evm.N0Rkp * evm.AlphaEqNp * evm.RedFactDeltaNeq;
                    break;
                case 2:
                    evm.GammaMp = 1;

                    // Without an Av_NRkp_fi table the value is derived: Av_NRkp_cr at the
                    // temperature index when it is non-zero, otherwise kcrN × sqrt(Fck) × hef^1.5
                    // / 1000. Fws Ids 1 to 3 then take 25 % and Id 4 takes 20 %. Example: kcrN 8,
                    // Fck 25, hef 100 give 8 × 5 × 1000 / 1000 = 40, so NRkp is 10 for Fws Id 2.
                    // Other Fws Ids leave NRkp unchanged.
                    if (mvm.SelectedAnchor.Av_NRkp_fi == null)
                    {
                        double n0Rkp_fi = mvm.SelectedAnchor.Av_kcrN * Math.Sqrt(evm.Fck) * Math.Pow(mvm.SelectedAnchor.SelectedHef, 1.5) / 1000;
                        // dEquals treats only values within 1e-36 of zero as zero, so any
                        // tabulated positive value is used instead of the formula.
                        if (Calculation.CalcZuglasten.dEquals(mvm.SelectedAnchor.Av_NRkp_cr[mvm.SelectedTempBereich], 0))
                        {
                            evm.N0Rkp = n0Rkp_fi;
                        }
                        else
                        {
                            evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_cr[mvm.SelectedTempBereich];
                        }

                        switch (ivm.SelectedFws.Id)
                        {
                            case 1:
                            case 2:
                            case 3:
                                evm.NRkp = 0.25 * evm.N0Rkp;
                                break;
                            case 4:
                                evm.NRkp = 0.2 * evm.N0Rkp;
                                break;
                        }
                    }
                    else
                    {
                        // With a table, the entry at SelectedFws.Id - 1 is used directly as NRkp
                        // without further reduction.
                        evm.N0Rkp = mvm.SelectedAnchor.Av_NRkp_fi[ivm.SelectedFws.Id - 1];
                        evm.NRkp = evm.N0Rkp;
                    }
                    break;
            }

            // A zero resistance marks pull-out as not assessed (-1) and returns before the maxima
            // and the per-anchor ratios are touched.
            if (CalcZuglasten.dEquals(evm.NRkp, 0))
            {
                evm.StatusNdp = -1;
                return;
            }
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                // Action Id 3 scales the resistance by entry 8 of Av_nfatN and also divides by
                // PsiFN, with negative MaxZuglast clamped to zero. Example: nfatN[8] 0.6, NRkp 20,
                // PsiC 1, GammaMp 1.5 give NRdp 8; MaxZuglast 4 with PsiFN 1 gives 0.5.
                evm.NRdp = mvm.SelectedAnchor.Av_nfatN[8] * evm.NRkp * evm.PsiC / evm.GammaMp;
                evm.StatusNdp = Math.Round(Math.Max(0, evm.MaxZuglast) / (evm.PsiFN * evm.NRdp), 4);
            }
            else
            {
                // Other actions divide MaxZuglast directly. Example: NRkp 30, PsiC 1.1, GammaMp
                // 1.5 give NRdp 22, and MaxZuglast 11 gives 0.5.
                evm.NRdp = evm.NRkp * evm.PsiC / evm.GammaMp;
                evm.StatusNdp = Math.Round(evm.MaxZuglast / evm.NRdp, 4);
            }


            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdp);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);

            // Per-anchor ratios use the same NRdp for every anchor, with load ranges for action Id
            // 3 and static loads otherwise, negatives counted as zero; they are written after the
            // maxima and do not feed them.
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    evm.StatusNdpi[i] = Math.Round(Math.Max(0, evm.DNEdi[i]) / (evm.PsiFN * evm.NRdp), 4);
                }
                else
                {
                    evm.StatusNdpi[i] = Math.Round(Math.Max(0, evm.NEdi[i]) / evm.NRdp, 4);
                }
            }
        }

        /// <summary>
        /// Sets the permitted deviation AlphaLim from the overall ratio StatusMax of the stored
        /// result at selIDnr: the closer that ratio is to 1, the tighter the tolerance. Example:
        /// 0.93 is below 0.95 but at least 0.90, so AlphaLim is 0.10; 0.97 gives 0.05 and 0.5 gives
        /// 0.15. The three comparisons below divide by AlphaLim, so this must run first.
        /// </summary>
        public static void getAlphaLim(ref ErgebnisViewModel evm, int selIDnr)
        {
            if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.StatusMax >= 0.95) evm.AlphaLim = 0.05;
            else if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.StatusMax >= 0.90) evm.AlphaLim = 0.10;
            else evm.AlphaLim = 0.15;
        }

        /// <summary>
        /// Plate stress check: MaxStress is divided by 0.85 times a fixed value chosen by
        /// SelectedAPStahlsorte.Id, one value for each Id from 0 to 5. Example: MaxStress 250 with
        /// Id 2 gives 250 / (0.85 × 355) = 250 / 301.75 ≈ 0.8285.
        /// </summary>
        public static void statusSpannungsnachweis(ref ErgebnisViewModel evm)
        {
            double tmpRd = 0;
            switch (ivm.SelectedAPStahlsorte.Id)
            {
                case 0: tmpRd = 235; break;
                case 1: tmpRd = 275; break;
                case 2: tmpRd = 355; break;
                case 3: tmpRd = 420; break;
                case 4: tmpRd = 440; break;
                case 5: tmpRd = 460; break;
            }

            // A MaxStress of practically zero marks the check -1 and returns, leaving
            // StatusPlatteMax as it was.
            if (Calculation.CalcZuglasten.dEquals(evm.MaxStress, 0))
            {
                evm.StatusSpannung = -1;
                return;
            }
            evm.StatusSpannung = Math.Round(evm.MaxStress / (0.85 * tmpRd), 4);

            // A ratio above 1 sets the shared SteifigkeitAnkerplatte on the main view model to
            // 2.0, the same value the stored-versus-current comparisons set when a deviation
            // exceeds AlphaLim.
            if (evm.StatusSpannung > 1)
            {
                mvm.SteifigkeitAnkerplatte = 2.0;
            }

            // StatusPlatteMax collects plate ratios separately; StatusMax is not changed by this
            // method.
            evm.StatusPlatteMax = Math.Max(evm.StatusSpannung, evm.StatusPlatteMax);
        }

        /// <summary>
        /// Compares the largest anchor tension of the stored result EinwirkungenListeStat[selIDnr]
        /// (the Rigid values) with the tension of the same anchor in the current evm (the Flex
        /// values). It leaves NmaxRigid and NmaxFlex on evm for statusLinearitaet, so it runs after
        /// getAlphaLim and before that method.
        /// </summary>
        public static void statusMaxAnkerkraft(ref ErgebnisViewModel evm, int selIDnr)
        {
            if (!evm.ZugkraefteVorhanden)
            {
                evm.StatusDeltaMax = -1;
                return;
            }
            // The search starts at anchor 0, and the current NEdi must have at least as many
            // entries as the stored one, since both are read at the same index.
            evm.NmaxRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[0];
            evm.NmaxFlex = evm.NEdi[0];
            for (int i = 0; i < ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi.Count(); i++)
            {
                if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i] > evm.NmaxRigid)
                {
                    evm.NmaxRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];
                    evm.NmaxFlex = evm.NEdi[i];
                }
                else if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i].Equals(evm.NmaxRigid))
                {
                    // On a tie in the stored value, the anchor with the larger current tension
                    // wins. Example: stored [10, 20, 20], current [12, 18, 23]: index 1 sets
                    // 20/18, index 2 ties at 20 and 23 > 18, so NmaxRigid is 20 and NmaxFlex is
                    // 23.
                    if (evm.NEdi[i] > evm.NmaxFlex)
                    {
                        evm.NmaxRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];
                        evm.NmaxFlex = evm.NEdi[i];
                    }
                }

            }

            // Relative deviation of the current value from the stored maximum. Continuing the
            // example: |23 - 20| / 20 = 0.15, and with AlphaLim 0.10 the ratio is 1.5. The stored
            // maximum must be non-zero.
            evm.DeltaMax = Math.Abs((evm.NmaxFlex - evm.NmaxRigid) / evm.NmaxRigid);
            evm.StatusDeltaMax = Math.Round(evm.DeltaMax / evm.AlphaLim, 4);
            // Only Bemessungsverfahren Id 0 lets the deviation raise SteifigkeitAnkerplatte and
            // StatusPlatteMax; with other Ids the ratio is stored but has no further effect here.
            if (ivm.SelectedBemessungsverfahren.Id == 0)
            {
                if (evm.DeltaMax > evm.AlphaLim)
                {
                    mvm.SteifigkeitAnkerplatte = 2.0;
                }
                evm.StatusPlatteMax = Math.Max(evm.StatusDeltaMax, evm.StatusPlatteMax);
            }
        }

        /// <summary>
        /// Same comparison as statusMaxAnkerkraft, but on the summed tension NgEd of both results.
        /// Example: stored sum 50 and current 54 give DeltaSum 0.08; with AlphaLim 0.05 the ratio
        /// is 1.6.
        /// </summary>
        public static void statusGesamtzugkraft(ref ErgebnisViewModel evm, int selIDnr)
        {
            if (!evm.ZugkraefteVorhanden)
            {
                evm.StatusDeltaSum = -1;
                return;
            }
            evm.SumNRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NgEd;
            double sumNFlex = evm.NgEd;

            evm.DeltaSum = Math.Abs((sumNFlex - evm.SumNRigid) / evm.SumNRigid);
            evm.StatusDeltaSum = Math.Round(evm.DeltaSum / evm.AlphaLim, 4);
            if (ivm.SelectedBemessungsverfahren.Id == 0)
            {
                if (evm.DeltaSum > evm.AlphaLim)
                {
                    mvm.SteifigkeitAnkerplatte = 2.0;
                }

                evm.StatusPlatteMax = Math.Max(evm.StatusDeltaSum, evm.StatusPlatteMax);
            }
        }

        /// <summary>
        /// Compares the spread between largest and smallest anchor tension in the stored and
        /// current results, i.e. how far the slope of the load distribution changes. NmaxRigid and
        /// NmaxFlex come from statusMaxAnkerkraft, which must have run on the same evm and selIDnr.
        /// </summary>
        public static void statusLinearitaet(ref ErgebnisViewModel evm, int selIDnr)
        {
            if (!evm.ZugkraefteVorhanden)
            {
                evm.StatusDeltaSlope = -1;
                return;
            }
            evm.NminRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[0];
            evm.NminFlex = evm.NEdi[0];
            for (int i = 0; i < ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi.Count(); i++)
            {
                if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i] < evm.NminRigid)
                {
                    evm.NminRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];
                    evm.NminFlex = evm.NEdi[i];
                }
                else if (ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i].Equals(evm.NminRigid))
                {
                    // Ties mirror the maximum search: among equal smallest stored values, the
                    // anchor with the smaller current tension is taken.
                    if (evm.NEdi[i] < evm.NminFlex)
                    {
                        evm.NminRigid = ivm.EinwirkungenListeStat[selIDnr].Ergebnis.NEdi[i];
                        evm.NminFlex = evm.NEdi[i];
                    }
                }
            }


            // Equal stored maximum and minimum (exact Equals) would divide by zero, so DeltaSlope
            // is set to 1 instead. Otherwise, e.g. max 20/23 and min 5/4 give |(23 - 4) / (20 - 5)
            // - 1| = |1.2667 - 1| ≈ 0.2667.
            if (evm.NmaxRigid.Equals(evm.NminRigid))
            {
                evm.DeltaSlope = 1;
            }
            else
            {
                evm.DeltaSlope = Math.Abs((evm.NmaxFlex - evm.NminFlex) / (evm.NmaxRigid - evm.NminRigid) - 1.0);
            }
            evm.StatusDeltaSlope = Math.Round(evm.DeltaSlope / evm.AlphaLim, 4);
            if (ivm.SelectedBemessungsverfahren.Id == 0)
            {
                if (evm.DeltaSlope > evm.AlphaLim)
                {
                    mvm.SteifigkeitAnkerplatte = 2.0;
                }
                evm.StatusPlatteMax = Math.Max(evm.StatusDeltaSlope, evm.StatusPlatteMax);
            }
        }

        /// <summary>
        /// Combined pull-out and concrete check. It sets GammaMp by action Id, then runs
        /// massgebendeKombi_H_B once with enlarged (factored) areas and once without. It keeps
        /// whichever governing group has the smaller ratio; that group's FRk becomes NRkp and its
        /// ratio becomes StatusNdp.
        /// </summary>
        public static void statusKombi_H_B(ref ErgebnisViewModel evm)
        {
            switch (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id)
            {
                case 1:
                    // SelectedSeismLeistungskat Ids other than 1 and 2 leave GammaMp at its
                    // previous value.
                    if (ivm.SelectedSeismLeistungskat.Id == 1)
                    {
                        evm.GammaMp = mvm.SelectedAnchor.Av_gammaInst_eq1 * evm.GammaC;
                    }
                    else if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        evm.GammaMp = mvm.SelectedAnchor.Av_gammaInst_eq2 * evm.GammaC;
                    }
                    break;
                case 2:
                    evm.GammaMp = 1;
                    break;
                default:
                    evm.GammaMp = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;
                    break;
            }
            massgebendeKombi_H_B(ref evm, true);
            massgebendeKombi_H_B(ref evm, false);

            // On equal ratios the unfactored (_hef) result is taken.
            if (evm.MassgKombBetonausbruch.StatusFd < evm.MassgKombBetonausbruch_hef.StatusFd)
                evm.MassgKombBetonausbruchGesamt = evm.MassgKombBetonausbruch;
            else
                evm.MassgKombBetonausbruchGesamt = evm.MassgKombBetonausbruch_hef;

            evm.NRkp = evm.MassgKombBetonausbruchGesamt.FRk;

            evm.StatusNdp = evm.MassgKombBetonausbruchGesamt.StatusFd;

            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdp);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Builds one Herausziehen per group of tensioned anchors lying within ScrNp of each other.
        /// Each gets FRk = F0Rkp × Psi_A × Psi_gN × Psi_s × Psi_re × Psi_ecx × Psi_ecy, and the
        /// group with the highest ratio is stored as MassgKombBetonausbruch or
        /// MassgKombBetonausbruch_hef. At least one group is needed, as the governing entry is read
        /// at index 0 without a count check.
        /// </summary>
        public static void massgebendeKombi_H_B(ref ErgebnisViewModel evm, bool factored)
        {
            List<List<Duebel>> betonGruppen = new List<List<Duebel>>();

            betonGruppen = getBetongruppen(evm.ScrNp);
            if (factored)
                evm.KombBetonausbrueche = new List<Herausziehen>();
            else
                evm.KombBetonausbrueche_hef = new List<Herausziehen>();
            for (int beton = 0; beton < betonGruppen.Count(); beton++)
            {
                Herausziehen betonausbruch = new Herausziehen();
                betonausbruch.DuebelGruppe = betonGruppen[beton];
                foreach (Duebel dubi in betonausbruch.DuebelGruppe)
                {
                    // FEd sums Nzd of the members for every action Id; grouping admits only
                    // anchors whose Nzd or DeltaNEd is above zero.
                    betonausbruch.FEd = betonausbruch.FEd + dubi.SelectedEinwirkungDuebel.Nzd;
                }
                betonausbruch.Id = beton;

                if (factored)
                {
                    // Factored mode scales the characteristic edge distance and spacing to the
                    // group: Factor = max(CMax / CcrNp, SMax / ScrNp). Example: CMax 90, CcrNp
                    // 150, SMax 200, ScrNp 300 give max(0.6, 0.667) = 0.667, so CcrStrich 100,
                    // ScrStrich 200 and HefStrich two thirds of hef. When getMaxRand returns zero
                    // or less, Factor stays 1 and CMax becomes CcrNp.
                    betonausbruch.CMax = Bemessung.getMaxRand(betonausbruch.DuebelGruppe, evm.CcrNp);
                    betonausbruch.SMax = Bemessung.get_sMax(betonausbruch.DuebelGruppe, evm.ScrNp);
                    double cFactor = 0;
                    double sFactor = 0;

                    if (betonausbruch.CMax > 0)
                    {
                        cFactor = betonausbruch.CMax / evm.CcrNp;
                        sFactor = betonausbruch.SMax / evm.ScrNp;
                        betonausbruch.Factor = Math.Max(cFactor, sFactor);
                    }
                    else
                    {
                        betonausbruch.Factor = 1;
                        betonausbruch.CMax = evm.CcrNp;
                    }
                }
                else
                {
                    betonausbruch.Factor = 1;
                }

                // Every scaled value uses the same Factor, so in unfactored mode CcrStrich,
                // ScrStrich and HefStrich equal CcrNp, ScrNp and hef.
                betonausbruch.CcrStrich = evm.CcrNp * betonausbruch.Factor;
                betonausbruch.ScrStrich = evm.ScrNp * betonausbruch.Factor;
                betonausbruch.HefStrich = mvm.SelectedAnchor.SelectedHef * betonausbruch.Factor;


                betonausbruch.CMin = Bemessung.getMinRand(betonausbruch.DuebelGruppe, "");


                if (mvm.StdAnkergruppe)
                {
                    betonausbruch.SMittel = Bemessung.get_sMittel_std(betonausbruch.DuebelGruppe);
                }
                else
                {
                    betonausbruch.SMittel = Bemessung.get_sMittel(betonausbruch.DuebelGruppe, betonausbruch.ScrStrich);
                }


                double tempRk = evm.TauRkcr;
                if (ivm.SelectedBetonZustand.Id == 1)
                {
                    tempRk = evm.TauRkucr;
                }
                // Bond resistance uses TauRkcr unless BetonZustand Id is 1, which selects
                // TauRkucr: PsiSus × tau × PsiC × π × Av_dA_Bohrloch × HefStrich / 1000.
                betonausbruch.F0Rkp = evm.PsiSus * (tempRk) * evm.PsiC * Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch * betonausbruch.HefStrich / 1000;
                // A0N is a square of side ScrStrich; AN is the area of the union of all single
                // areas, so Psi_A = AN / A0N. PathFlaechen keeps each single area followed by the
                // union as its last entry.
                betonausbruch.A0N = Math.Pow(betonausbruch.ScrStrich, 2);
                betonausbruch.PathFlaechen = new List<PathGeometry>();
                PathGeometry pathGeometry = new PathGeometry();
                for (int i = 0; i < betonausbruch.DuebelGruppe.Count; i++)
                {
                    betonausbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Zg", betonausbruch.DuebelGruppe[i], betonausbruch.ScrStrich, evm.ScrNp, betonausbruch.SMax, betonausbruch.CMax, factored));
                    // The union starts from an empty PathGeometry, so after the loop it covers
                    // exactly the single areas of the group.
                    pathGeometry = Geometry.Combine(betonausbruch.PathFlaechen.Last(), pathGeometry, GeometryCombineMode.Union, null);
                }
                betonausbruch.PathFlaechen.Add(pathGeometry);
                betonausbruch.AN = betonausbruch.PathFlaechen.Last().GetArea();

                betonausbruch.Psi_A = betonausbruch.AN / betonausbruch.A0N;
                int n = betonausbruch.DuebelGruppe.Count;
                // Psi_0gN grows with sqrt(n) and shrinks as the bond value approaches Tau_rkc; it
                // never drops below 1. Example: n 4 and tau × PsiC / Tau_rkc = 0.64 give 2 - 1 ×
                // 0.64^1.5 = 2 - 0.512 = 1.488.
                betonausbruch.Tau_rkc = evm.K3 / (Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch) * Math.Sqrt((betonausbruch.HefStrich * evm.Fck));
                // For action Id 1 Tau_rkc is multiplied by 0.85 inside the ratio, which raises the
                // ratio and lowers Psi_0gN.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    betonausbruch.Psi_0gN = Math.Max(Math.Sqrt(n) - (Math.Sqrt(n) - 1) * Math.Pow(tempRk * evm.PsiC / (betonausbruch.Tau_rkc * 0.85), 1.5), 1);
                }
                else
                {
                    betonausbruch.Psi_0gN = Math.Max(Math.Sqrt(n) - (Math.Sqrt(n) - 1) * Math.Pow(tempRk * evm.PsiC / (betonausbruch.Tau_rkc), 1.5), 1);
                }

                // Psi_gN moves Psi_0gN toward 1 as the mean spacing approaches ScrStrich. Example:
                // Psi_0gN 1.488, SMittel 50, ScrStrich 200 give 1.488 - 0.5 × 0.488 = 1.244.
                betonausbruch.Psi_gN = Math.Max(betonausbruch.Psi_0gN - Math.Pow(betonausbruch.SMittel / betonausbruch.ScrStrich, 0.5) * (betonausbruch.Psi_0gN - 1), 1);
                // Edge factor: 0.7 + 0.3 × CMin / CcrStrich, capped at 1. Example: CMin 60 and
                // CcrStrich 100 give 0.88.
                betonausbruch.Psi_s = Math.Min(0.7 + 0.3 * (betonausbruch.CMin / betonausbruch.CcrStrich), 1);
                // Psi_re is 1 when SelectedFlaechenbewehrung Id is 0 or hef is at least 100;
                // otherwise it is 0.5 plus hef / 200.
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    betonausbruch.Psi_re = 1.0;
                }
                else
                {
                    betonausbruch.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                }



                double[] tmp = new double[4];
                // getExzentrizitaet returns ex, ey, psi_ex and psi_ey in that order.
                tmp = getExzentrizitaet(betonausbruch.DuebelGruppe, betonausbruch.FEd, betonausbruch.ScrStrich);
                betonausbruch.Dist_ex = tmp[0];
                betonausbruch.Dist_ey = tmp[1];
                betonausbruch.Psi_ecx = tmp[2];
                betonausbruch.Psi_ecy = tmp[3];



                // Every factor multiplies the base resistance, so a zero Psi_A, for instance from
                // an empty area, gives zero resistance.
                betonausbruch.FRk = betonausbruch.F0Rkp * betonausbruch.Psi_A * betonausbruch.Psi_gN * betonausbruch.Psi_s * betonausbruch.Psi_re *
                    betonausbruch.Psi_ecx * betonausbruch.Psi_ecy;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    betonausbruch.FRk = betonausbruch.FRk * evm.AlphaEqNp * evm.RedFactDeltaNeq;
                }

                // GammaMp must have been set by statusKombi_H_B before this method runs.
                betonausbruch.FRd = betonausbruch.FRk / evm.GammaMp;
                betonausbruch.StatusFd = Math.Round(betonausbruch.FEd / betonausbruch.FRd, 4);
                if (factored)
                {
                    evm.KombBetonausbrueche.Add(betonausbruch);
                    // When intermediate output is switched on, one text file per group is written;
                    // its name carries the combination name, the mode and the 1-based group
                    // number.
                    saveDetails(betonausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Kombi_B+H_" + (beton + 1).ToString() + ".txt");
                }
                else
                {
                    evm.KombBetonausbrueche_hef.Add(betonausbruch);
                    saveDetails(betonausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Kombi_B+H_hef_" + (beton + 1).ToString() + ".txt");
                }



            }

            // Picks the highest StatusFd, keeping the first on ties; the governing field then
            // refers to the same object as the list entry.
            int indexBetonausbruch = 0;
            if (factored)
            {
                for (int i = 0; i < evm.KombBetonausbrueche.Count(); i++)
                {
                    if (evm.KombBetonausbrueche[i].StatusFd > evm.KombBetonausbrueche[indexBetonausbruch].StatusFd)
                    {
                        indexBetonausbruch = i;
                    }
                }
                evm.MassgKombBetonausbruch = new Herausziehen();
                evm.MassgKombBetonausbruch = evm.KombBetonausbrueche[indexBetonausbruch];
            }
            else
            {
                for (int i = 0; i < evm.KombBetonausbrueche_hef.Count(); i++)
                {
                    if (evm.KombBetonausbrueche_hef[i].StatusFd > evm.KombBetonausbrueche_hef[indexBetonausbruch].StatusFd)
                    {
                        indexBetonausbruch = i;
                    }
                }
                evm.MassgKombBetonausbruch_hef = new Herausziehen();
                evm.MassgKombBetonausbruch_hef = evm.KombBetonausbrueche_hef[indexBetonausbruch];
            }



        }

        /// <summary>
        /// Concrete cone check for groups: runs massgebenderBetonausbruch unfactored, then
        /// factored. The factored governing group is taken only when it exists and has the smaller
        /// ratio; its ratio becomes StatusNdc and Gruppenversagen is set to true.
        /// </summary>
        public static void statusBetonausbruch(ref ErgebnisViewModel evm)
        {
            massgebenderBetonausbruch(ref evm, false, false);
            massgebenderBetonausbruch(ref evm, true, false);

            evm.MassgBetonausbruchGruppeGesamt = evm.MassgBetonausbruch_hef;
            // The factored run leaves MassgBetonausbruch unchanged when it finds no groups, so it
            // may be null or still hold a result from an earlier call.
            if (evm.MassgBetonausbruch != null)
            {
                if (evm.MassgBetonausbruch.StatusFd < evm.MassgBetonausbruch_hef.StatusFd)
                    evm.MassgBetonausbruchGruppeGesamt = evm.MassgBetonausbruch;
            }

            evm.MassgBetonausbruchGesamt = evm.MassgBetonausbruchGruppeGesamt;
            evm.StatusNdc = evm.MassgBetonausbruchGesamt.StatusFd;
            evm.Gruppenversagen = true;

            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdc);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Single-anchor concrete cone: each anchor forms its own group and only the unfactored run
        /// is made. The anchor with the highest ratio governs, and Gruppenversagen is set to false.
        /// </summary>
        public static void statusBetonausbruchEinzel(ref ErgebnisViewModel evm)
        {
            massgebenderBetonausbruch(ref evm, false, true);

            evm.MassgBetonausbruchEinzelGesamt = evm.MassgBetonausbruchEinzel_hef;

            evm.MassgBetonausbruchGesamt = evm.MassgBetonausbruchEinzelGesamt;
            evm.StatusNdc = evm.MassgBetonausbruchEinzelGesamt.StatusFd;
            evm.Gruppenversagen = false;

            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdc);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Concrete cone check by the variant in massgebenderBetonausbruch_B, using one group of
        /// all anchors with positive Fresd; only the unfactored result exists, so it governs
        /// directly.
        /// </summary>
        public static void statusBetonausbruch_B(ref ErgebnisViewModel evm)
        {
            massgebenderBetonausbruch_B(ref evm, false);

            evm.MassgBetonausbruchGruppeGesamt = evm.MassgBetonausbruch_hef;

            evm.MassgBetonausbruchGesamt = evm.MassgBetonausbruchGruppeGesamt;
            evm.StatusNdc = evm.MassgBetonausbruchGesamt.StatusFd;
            evm.Gruppenversagen = true;

            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdc);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }







        /// <summary>
        /// Concrete cone resistance per group in four modes: factored or not, and groups or single
        /// anchors. The base resistance K1 × sqrt(Fck) × HefStrich^1.5 / 1000 is multiplied by
        /// area, edge, reinforcement, eccentricity and Psi_MN factors. It is compared against the
        /// summed load, or, for action Id 3, against a fatigue resistance. The governing entry goes
        /// to one of four Massg fields depending on the mode.
        /// </summary>
        public static void massgebenderBetonausbruch(ref ErgebnisViewModel evm, bool factored, bool einzelDuebel)
        {
            double localCcr = 0;
            double localScr = 0;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                evm.GammaMc = 1;
                // Action Id 2 uses GammaMc 1 and ccr = 2 × hef; other actions use Av_gammaInstN ×
                // GammaC and 1.5 × hef. scr is always twice ccr. Example: hef 100 gives ccr 150
                // and scr 300, or 200 and 400 for Id 2.
                localCcr = 2 * mvm.SelectedAnchor.SelectedHef;
            }
            else
            {
                evm.GammaMc = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;
                localCcr = 1.5 * mvm.SelectedAnchor.SelectedHef;
            }
            localScr = 2 * localCcr;

            List<List<Duebel>> betonGruppen = new List<List<Duebel>>();
            if (einzelDuebel)
            {
                betonGruppen = getEinzelduebel();
            }
            else
            {
                // Groups join tensioned anchors whose windows of half side scr touch in a chain;
                // single-anchor mode gives each listed anchor its own group, loaded or not.
                betonGruppen = getBetongruppen(localScr);
            }


            if (einzelDuebel)
            {
                if (factored)
                    evm.BetonausbruecheEinzel = new List<Betonausbruch>();
                else
                    evm.BetonausbruecheEinzel_hef = new List<Betonausbruch>();
            }
            else
            {
                if (factored)
                    evm.Betonausbrueche = new List<Betonausbruch>();
                else
                    evm.Betonausbrueche_hef = new List<Betonausbruch>();
            }

            for (int beton = 0; beton < betonGruppen.Count(); beton++)
            {
                Betonausbruch betonausbruch = new Betonausbruch();
                betonausbruch.DuebelGruppe = betonGruppen[beton];
                double n0el = betonausbruch.DuebelGruppe[0].SelectedEinwirkungDuebel.NElod;
                foreach (Duebel dubi in betonausbruch.DuebelGruppe)
                {

                    // For action Id 3, FgEd sums load ranges and FgElod sums static loads, but
                    // FgElod is kept only if every anchor has the same positive NElod as the
                    // first. Once one differs, n0el becomes -1 and FgElod stays zero from then on.
                    // Example: NElod 3, 3, 3 give 9; 3, 3, 2 give 0. Other actions sum Nzd.
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                    {
                        betonausbruch.FgEd = betonausbruch.FgEd + dubi.SelectedEinwirkungDuebel.DeltaNEd;

                        if (!mvm.SelectedAnchor.Property_fatigueBemI) //=> Zuglast über negative Verschiebung vom GZG bereits mit Dauerschwingverzug
                            betonausbruch.FgElod = 0;
                        else
                        {
                            if (n0el > 0)
                            {
                                if (dubi.SelectedEinwirkungDuebel.NElod.Equals(n0el))
                                {
                                    betonausbruch.FgElod = betonausbruch.FgElod + dubi.SelectedEinwirkungDuebel.NElod;
                                    continue;
                                }
                            }
                            n0el = -1;
                            betonausbruch.FgElod = 0;
                        }
                    }
                    else
                    {
                        betonausbruch.FgEd = betonausbruch.FgEd + dubi.SelectedEinwirkungDuebel.Nzd;
                    }

                }

                bool stdAnkerGruppe = mvm.StdAnkergruppe;

              
                // AnkerGruppe IDs strictly between 18000 and 19000 count as non-standard here,
                // which turns off factoring in single-anchor mode.
                if ((MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000))
                {
                    stdAnkerGruppe = false;
                }
                betonausbruch.Id = beton;
                // Factoring applies to groups in factored mode and to single anchors only for a
                // standard anchor group; in every other case Factor is 1.
                if (factored && (!einzelDuebel || stdAnkerGruppe))
                {
                    betonausbruch.CMax = Bemessung.getMaxRand(betonausbruch.DuebelGruppe, localCcr);
                    betonausbruch.SMax = Bemessung.get_sMax(betonausbruch.DuebelGruppe, localScr);
                    double cFactor = 0;
                    double sFactor = 0;



                    if (betonausbruch.CMax > 0)
                    {
                        cFactor = betonausbruch.CMax / localCcr;
                        sFactor = betonausbruch.SMax / localScr;
                        betonausbruch.Factor = Math.Max(cFactor, sFactor);
                    }
                    else
                    {
                        betonausbruch.Factor = 1;
                        betonausbruch.CMax = localCcr;
                    }

                }
                else
                {
                    betonausbruch.Factor = 1;
                }
                // Ccr and Scr keep the unscaled values, which the single areas use below for all
                // cases other than factored groups.
                betonausbruch.Ccr = localCcr;
                betonausbruch.Scr = localScr;
                betonausbruch.CcrStrich = localCcr * betonausbruch.Factor;
                betonausbruch.ScrStrich = localScr * betonausbruch.Factor;
                betonausbruch.HefStrich = mvm.SelectedAnchor.SelectedHef * betonausbruch.Factor;

                if (einzelDuebel)
                {
                    betonausbruch.CMin = Bemessung.getMinRandEinzelduebel(betonausbruch.DuebelGruppe.First());

                }
                else
                {
                    betonausbruch.CMin = Bemessung.getMinRand(betonausbruch.DuebelGruppe, "");
                }



                // Example: K1 8, Fck 25 and HefStrich 100 give 8 × 5 × 1000 / 1000 = 40.
                betonausbruch.F0Rk = evm.K1 * Math.Sqrt((evm.Fck)) * Math.Pow(betonausbruch.HefStrich, 1.5) / 1000;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                {
                    // For action Id 2 without an Av_NRkp_fi table, F0Rk is scaled by hef / 200,
                    // and additionally by 0.8 for Fws Id 4, but never raised. With the table,
                    // Av_N0Rkc_fi at Fws Id - 1 is scaled by Factor^1.5, matching the
                    // HefStrich^1.5 scaling of the formula above.
                    if (mvm.SelectedAnchor.Av_NRkp_fi == null)
                    {
                        if (ivm.SelectedFws.Id == 4)
                        {
                            betonausbruch.F0Rk = Math.Min(0.8 * mvm.SelectedAnchor.SelectedHef / 200 * betonausbruch.F0Rk, betonausbruch.F0Rk);
                        }
                        else
                        {
                            betonausbruch.F0Rk = Math.Min(mvm.SelectedAnchor.SelectedHef / 200 * betonausbruch.F0Rk, betonausbruch.F0Rk);
                        }
                    }
                    else
                    {
                        betonausbruch.F0Rk = mvm.SelectedAnchor.Av_N0Rkc_fi[ivm.SelectedFws.Id - 1] * Math.Pow(betonausbruch.Factor, 1.5);
                    }
                }
                betonausbruch.A0N = Math.Pow(betonausbruch.ScrStrich, 2);
                betonausbruch.PathFlaechen = new List<PathGeometry>();
                PathGeometry pathGeometry = new PathGeometry();
                for (int i = 0; i < betonausbruch.DuebelGruppe.Count; i++)
                {
                    // Only factored groups use the "Zg" area with ScrStrich for both sizes; every
                    // other case uses "Z" with the unscaled Scr as the second size.
                    bool tmpFactored = factored;
                    if (factored && (!einzelDuebel || stdAnkerGruppe))
                    {
                        tmpFactored = factored;
                    }
                    else
                    {
                        tmpFactored = false;
                    }
                    if (tmpFactored && !einzelDuebel)
                    {
                        betonausbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Zg", betonausbruch.DuebelGruppe[i], betonausbruch.ScrStrich, betonausbruch.ScrStrich, betonausbruch.SMax, betonausbruch.CMax, tmpFactored));
                    }
                    else
                    {
                        betonausbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Z", betonausbruch.DuebelGruppe[i], betonausbruch.ScrStrich, betonausbruch.Scr, betonausbruch.SMax, betonausbruch.CMax, tmpFactored));
                    }

                    // Single-anchor mode skips the union, so PathFlaechen.Last() is the anchor's
                    // own area.
                    if (!einzelDuebel)
                    {
                        pathGeometry = Geometry.Combine(betonausbruch.PathFlaechen.Last(), pathGeometry, GeometryCombineMode.Union, null);
                    }
                }
                if (!einzelDuebel)
                {
                    betonausbruch.PathFlaechen.Add(pathGeometry);
                }

                // The area of the last entry, union or single area, is AN.
                betonausbruch.AN = betonausbruch.PathFlaechen.Last().GetArea();

                betonausbruch.Psi_A = betonausbruch.AN / betonausbruch.A0N;

                // Edge factor as in the combined check: 0.7 + 0.3 × CMin / CcrStrich, at most 1.
                betonausbruch.Psi_s = Math.Min(1, 0.7 + 0.3 * (betonausbruch.CMin / betonausbruch.CcrStrich));
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    betonausbruch.Psi_re = 1.0;
                }
                else
                {
                    betonausbruch.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                }



                // Psi_MN is evaluated only when exactly one group exists; Psi_MN_Bedingung records
                // which condition kept it at 1 (3, 1 or 2, or 4 for several groups), checked in
                // that order. getPsi_MN holds the same chain. Example: DistanzZugDruckpunkt 100,
                // hef 100, enough compression: 2 - 100 / 150 ≈ 1.333.
                if (betonGruppen.Count() == 1)
                {
                    if (ivm.AbstandsmontageSelectedItem.ID > 0 || ivm.NichtmetallChecked || evm.DistanzZugDruckpunkt >= 1.5 * mvm.SelectedAnchor.SelectedHef)
                    {
                        betonausbruch.Psi_MN = 1;
                        betonausbruch.Psi_MN_Bedingung = 3;
                    }
                    else if (betonausbruch.CMin < 1.5 * mvm.SelectedAnchor.SelectedHef)
                    {
                        betonausbruch.Psi_MN = 1;
                        betonausbruch.Psi_MN_Bedingung = 1;
                    }
                    else if (evm.SummeDrucklast / evm.SummeZuglast < 0.8)
                    {
                        betonausbruch.Psi_MN = 1;
                        betonausbruch.Psi_MN_Bedingung = 2;
                    }
                    else if (evm.SummeDrucklast > 0)
                    {
                        betonausbruch.Psi_MN = Math.Max(1, 2 - evm.DistanzZugDruckpunkt / (1.5 * mvm.SelectedAnchor.SelectedHef));
                    }
                    else
                    {
                        betonausbruch.Psi_MN = 1;
                    }
                }
                else
                {
                    betonausbruch.Psi_MN = 1;
                    betonausbruch.Psi_MN_Bedingung = 4;
                }

                double[] tmp = new double[4];
                tmp = getExzentrizitaet(betonausbruch.DuebelGruppe, betonausbruch.FgEd, betonausbruch.ScrStrich);
                betonausbruch.Dist_ex = tmp[0];
                betonausbruch.Dist_ey = tmp[1];
                betonausbruch.Psi_ecx = tmp[2];
                betonausbruch.Psi_ecy = tmp[3];



                // Action Id 1 additionally reduces FRk by AlphaEqNc and RedFactDeltaNeq.
                betonausbruch.FRk = betonausbruch.F0Rk * betonausbruch.Psi_A * betonausbruch.Psi_s * betonausbruch.Psi_re * betonausbruch.Psi_ecx * betonausbruch.Psi_ecy * betonausbruch.Psi_MN;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    betonausbruch.FRk = betonausbruch.FRk * evm.AlphaEqNc * evm.RedFactDeltaNeq;
                }
                betonausbruch.FRd = betonausbruch.FRk / evm.GammaMc;
                // For action Id 3 the fatigue design resistance uses Av_nfatN at LastZyklus and is
                // reduced by the static share FgElod / FRd. Example: FRk 30, nfatN 0.5, GammaMc
                // 1.5 give DFRdc0n 10; FgElod 5 and FRd 20 give DFRdcEn 7.5, and FgEd 3 gives 0.4.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    betonausbruch.DFRdc0n = betonausbruch.FRk * mvm.SelectedAnchor.Av_nfatN[evm.LastZyklus] / evm.GammaMc;
                    betonausbruch.DFRdcEn = betonausbruch.DFRdc0n * (1 - betonausbruch.FgElod / betonausbruch.FRd);
                    betonausbruch.StatusFd = Math.Round(betonausbruch.FgEd / betonausbruch.DFRdcEn, 4);
                }
                else
                {
                    betonausbruch.StatusFd = Math.Round(betonausbruch.FgEd / betonausbruch.FRd, 4);
                }
                if (einzelDuebel)
                {
                    if (factored)
                    {
                        evm.BetonausbruecheEinzel.Add(betonausbruch);
                        // Details are written only for groups carrying load.
                        if (betonausbruch.FgEd > 0)
                            saveDetails(betonausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_BetonausbruchEinzel_" + (beton + 1).ToString() + ".txt");
                    }
                    else
                    {
                        evm.BetonausbruecheEinzel_hef.Add(betonausbruch);
                        if (betonausbruch.FgEd > 0)
                            saveDetails(betonausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_BetonausbruchEinzel_hef_" + (beton + 1).ToString() + ".txt");
                    }
                }
                else
                {
                    if (factored)
                    {
                        evm.Betonausbrueche.Add(betonausbruch);
                        if (betonausbruch.FgEd > 0)
                            saveDetails(betonausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonausbruch_" + (beton + 1).ToString() + ".txt");
                    }
                    else
                    {
                        evm.Betonausbrueche_hef.Add(betonausbruch);
                        if (betonausbruch.FgEd > 0)
                            saveDetails(betonausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonausbruch_hef_" + (beton + 1).ToString() + ".txt");
                    }
                }


            }

            // Governing entry is the highest StatusFd, the first on ties. Factored lists are
            // checked for entries and the Massg fields stay unchanged when empty; unfactored lists
            // are read at index 0 directly, so those runs need at least one group.
            int indexBetonausbruch = 0;
            if (einzelDuebel)
            {
                if (factored)
                {
                    if (evm.BetonausbruecheEinzel.Count() > 0)
                    {
                        for (int i = 0; i < evm.BetonausbruecheEinzel.Count(); i++)
                        {
                            if (evm.BetonausbruecheEinzel[i].StatusFd > evm.BetonausbruecheEinzel[indexBetonausbruch].StatusFd)
                            {
                                indexBetonausbruch = i;
                            }
                        }
                        evm.MassgBetonausbruchEinzel = new Betonausbruch();
                        evm.MassgBetonausbruchEinzel = evm.BetonausbruecheEinzel[indexBetonausbruch];
                    }
                }
                else
                {
                    for (int i = 0; i < evm.BetonausbruecheEinzel_hef.Count(); i++)
                    {
                        if (evm.BetonausbruecheEinzel_hef[i].StatusFd > evm.BetonausbruecheEinzel_hef[indexBetonausbruch].StatusFd)
                        {
                            indexBetonausbruch = i;
                        }
                    }
                    evm.MassgBetonausbruchEinzel_hef = new Betonausbruch();
                    evm.MassgBetonausbruchEinzel_hef = evm.BetonausbruecheEinzel_hef[indexBetonausbruch];
                }

            }
            else
            {
                if (factored)
                {
                    if (evm.Betonausbrueche.Count() > 0)
                    {
                        for (int i = 0; i < evm.Betonausbrueche.Count(); i++)
                        {
                            if (evm.Betonausbrueche[i].StatusFd > evm.Betonausbrueche[indexBetonausbruch].StatusFd)
                            {
                                indexBetonausbruch = i;
                            }
                        }
                        evm.MassgBetonausbruch = new Betonausbruch();
                        evm.MassgBetonausbruch = evm.Betonausbrueche[indexBetonausbruch];
                    }
                }
                else
                {
                    for (int i = 0; i < evm.Betonausbrueche_hef.Count(); i++)
                    {
                        if (evm.Betonausbrueche_hef[i].StatusFd > evm.Betonausbrueche_hef[indexBetonausbruch].StatusFd)
                        {
                            indexBetonausbruch = i;
                        }
                    }
                    evm.MassgBetonausbruch_hef = new Betonausbruch();
                    evm.MassgBetonausbruch_hef = evm.Betonausbrueche_hef[indexBetonausbruch];
                }

            }
        }

        /// <summary>
        /// Second concrete cone variant using characteristic values taken directly from the anchor
        /// data. ccr and scr come from Av_ccr and Av_scr, or the _fi values for action Id 2, with
        /// scr falling back to 2 × ccr when not positive. No factoring is done, and F0Rk is Av_F0Rk
        /// or the Av_F0Rkfi entry. The resistance is shared equally among the group's anchors and
        /// compared against MaxSchraegzuglast.
        /// </summary>
        public static void massgebenderBetonausbruch_B(ref ErgebnisViewModel evm, bool einzelDuebel)
        {
            double localCcr = 0;
            double localScr = 0;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                evm.GammaMc = 1;
                // Example: ccr 120 with no positive scr gives scr 240.
                localCcr = mvm.SelectedAnchor.Av_ccrfi;
                if (mvm.SelectedAnchor.Av_scrfi > 0)
                {
                    localScr = mvm.SelectedAnchor.Av_scrfi;
                }
                else
                {
                    localScr = 2 * localCcr;
                }
            }
            else
            {
                evm.GammaMc = mvm.SelectedAnchor.Av_gammaM;
                localCcr = mvm.SelectedAnchor.Av_ccr;
                if (mvm.SelectedAnchor.Av_scr > 0)
                {
                    localScr = mvm.SelectedAnchor.Av_scr;
                }
                else
                {
                    localScr = 2 * localCcr;
                }
            }


            List<List<Duebel>> betonGruppen = new List<List<Duebel>>();
            if (einzelDuebel)
            {
                betonGruppen = getEinzelduebel();
            }
            else
            {
                // getBetongruppenMF always returns a single list, so the non-single mode has
                // exactly one group.
                betonGruppen = getBetongruppenMF();
            }


            if (einzelDuebel)
            {
                evm.BetonausbruecheEinzel_hef = new List<Betonausbruch>();
            }
            else
            {
                evm.Betonausbrueche_hef = new List<Betonausbruch>();
            }
            for (int beton = 0; beton < betonGruppen.Count(); beton++)
            {
                Betonausbruch betonausbruch = new Betonausbruch();
                betonausbruch.DuebelGruppe = betonGruppen[beton];

                betonausbruch.Id = beton;
                betonausbruch.Factor = 1;
                betonausbruch.Ccr = localCcr;
                betonausbruch.Scr = localScr;
                betonausbruch.HefStrich = mvm.SelectedAnchor.SelectedHef;

                if (einzelDuebel)
                {
                    betonausbruch.CMin = Bemessung.getMinRandEinzelduebel(betonausbruch.DuebelGruppe.First());
                }
                else
                {
                    betonausbruch.CMin = Bemessung.getMinRand(betonausbruch.DuebelGruppe, "");
                }



                betonausbruch.F0Rk = mvm.SelectedAnchor.Av_F0Rk;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                {
                    betonausbruch.F0Rk = mvm.SelectedAnchor.Av_F0Rkfi[ivm.SelectedFws.Id - 1];
                }

                // F0Rd is stored for display; the ratio below uses FRd.
                betonausbruch.F0Rd = betonausbruch.F0Rk / evm.GammaMc;


                // A0N uses the unscaled Scr because Factor is always 1 in this variant.
                betonausbruch.A0N = Math.Pow(betonausbruch.Scr, 2);
                betonausbruch.PathFlaechen = new List<PathGeometry>();
                PathGeometry pathGeometry = new PathGeometry();
                for (int i = 0; i < betonausbruch.DuebelGruppe.Count; i++)
                {

                    betonausbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Z", betonausbruch.DuebelGruppe[i], betonausbruch.Scr, betonausbruch.Scr, betonausbruch.SMax, betonausbruch.CMax, false));

                    if (!einzelDuebel)
                    {
                        pathGeometry = Geometry.Combine(betonausbruch.PathFlaechen.Last(), pathGeometry, GeometryCombineMode.Union, null);
                    }
                }
                if (!einzelDuebel)
                {
                    betonausbruch.PathFlaechen.Add(pathGeometry);
                }

                betonausbruch.AN = betonausbruch.PathFlaechen.Last().GetArea();

                betonausbruch.Psi_A = betonausbruch.AN / betonausbruch.A0N;

                // Psi_s divides by Ccr, since CcrStrich is not set in this variant.
                betonausbruch.Psi_s = Math.Min(1, 0.7 + 0.3 * (betonausbruch.CMin / betonausbruch.Ccr));
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    betonausbruch.Psi_re = 1.0;
                }
                else
                {
                    betonausbruch.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                }

                betonausbruch.Psi_MN = 1;

                // Dividing by the anchor count gives a per-anchor resistance. Example: F0Rk 40,
                // Psi_A 0.8, Psi_s 0.9, Psi_re 1 and four anchors give 40 × 0.72 / 4 = 7.2;
                // GammaMc 1.5 gives FRd 4.8, and MaxSchraegzuglast 2.4 gives 0.5.
                betonausbruch.FRk = betonausbruch.F0Rk * betonausbruch.Psi_A * betonausbruch.Psi_s * betonausbruch.Psi_re / betonausbruch.DuebelGruppe.Count();
                betonausbruch.FRd = betonausbruch.FRk / evm.GammaMc;
                betonausbruch.StatusFd = Math.Round(evm.MaxSchraegzuglast / betonausbruch.FRd, 4);
                if (einzelDuebel)
                {
                    evm.BetonausbruecheEinzel_hef.Add(betonausbruch);
                    // Details are written when the ratio is positive, since no load sum is formed
                    // here.
                    if (betonausbruch.StatusFd > 0)
                        saveDetails(betonausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonausbruch_B_Einzel_hef_" + (beton + 1).ToString() + ".txt");

                }
                else
                {
                    evm.Betonausbrueche_hef.Add(betonausbruch);
                    if (betonausbruch.StatusFd > 0)
                        saveDetails(betonausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonausbruch_B_hef_" + (beton + 1).ToString() + ".txt");
                }


            }

            int indexBetonausbruch = 0;
            if (einzelDuebel)
            {
                for (int i = 0; i < evm.BetonausbruecheEinzel_hef.Count(); i++)
                {
                    if (evm.BetonausbruecheEinzel_hef[i].StatusFd > evm.BetonausbruecheEinzel_hef[indexBetonausbruch].StatusFd)
                    {
                        indexBetonausbruch = i;
                    }
                }
                evm.MassgBetonausbruchEinzel_hef = new Betonausbruch();
                evm.MassgBetonausbruchEinzel_hef = evm.BetonausbruecheEinzel_hef[indexBetonausbruch];
            }
            else
            {
                for (int i = 0; i < evm.Betonausbrueche_hef.Count(); i++)
                {
                    if (evm.Betonausbrueche_hef[i].StatusFd > evm.Betonausbrueche_hef[indexBetonausbruch].StatusFd)
                    {
                        indexBetonausbruch = i;
                    }
                }
                evm.MassgBetonausbruch_hef = new Betonausbruch();
                evm.MassgBetonausbruch_hef = evm.Betonausbrueche_hef[indexBetonausbruch];
            }
        }



        /// <summary>
        /// Perpendicular distance from punktQ to the line through geradeA and geradeB: the length
        /// of the cross product of AB and AQ divided by the length of AB. Example: A (0,0), B
        /// (10,0), Q (3,4) give cross product (0,0,40), so 40 / 10 = 4. A and B must differ.
        /// </summary>
        private static double distPunktGerade(Point geradeA, Point geradeB, Point2D punktQ)
        {
            Point3D u = new Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, 0);
            Point3D v = new Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, 0);
            Point3D vk = new Point3D(u.Y * v.Z - u.Z * v.Y, u.Z * v.X - u.X * v.Z, u.X * v.Y - u.Y * v.X);
            double a = Math.Sqrt(Math.Pow(u.X, 2) + Math.Pow(u.Y, 2) + Math.Pow(u.Z, 2));
            double d = Math.Sqrt(Math.Pow(vk.X, 2) + Math.Pow(vk.Y, 2) + Math.Pow(vk.Z, 2)) / a;
            return d;
        }

        /// <summary>
        /// Splitting check: sets GammaMsp and Hmin, runs massgebendesSpalten for case 1 and, when
        /// the anchor has Property_Spalten2, for case 2, then takes the governing result into
        /// StatusNdsp. Only the unfactored runs are made, so the _hef results are compared.
        /// </summary>
        public static void statusSpalten(ref ErgebnisViewModel evm)
        {

            evm.GammaMsp = mvm.SelectedAnchor.Av_gammaInstN * evm.GammaC;

            evm.Hmin = mvm.SelectedAnchor.Av_hmin;


            massgebendesSpalten(ref evm, 1, false);
            if (mvm.SelectedAnchor.Property_Spalten2)
            {
                massgebendesSpalten(ref evm, 2, false);

                // Case 1 is taken only when it was assessed (ratio above 0) and is lower than case
                // 2; otherwise case 2 governs, including when case 1 is -1.
                if (evm.MassgSpalten1_hef.StatusFd > 0 && evm.MassgSpalten1_hef.StatusFd < evm.MassgSpalten2_hef.StatusFd)
                    evm.MassgSpaltenGesamt = evm.MassgSpalten1_hef;
                else
                    evm.MassgSpaltenGesamt = evm.MassgSpalten2_hef;

            }
            else
            {
                evm.MassgSpaltenGesamt = evm.MassgSpalten1_hef;
            }

            evm.StatusNdsp = evm.MassgSpaltenGesamt.StatusFd;

            evm.StatusNdMax = Math.Max(evm.StatusNdMax, evm.StatusNdsp);
            evm.StatusMax = Math.Max(evm.StatusNdMax, evm.StatusMax);
        }

        /// <summary>
        /// Splitting resistance per group for case 1 or 2. It chooses ccr from anchor type and
        /// member thickness, groups tensioned anchors within 2 × ccr, and skips groups far enough
        /// from every edge or not needing the check. For the rest it takes the smaller of cone and
        /// pull-out, or a splitting value from the anchor data, and multiplies it by area, edge,
        /// reinforcement, eccentricity and Psi_hsp factors. The governing group is stored per case
        /// and mode.
        /// </summary>
        public static void massgebendesSpalten(ref ErgebnisViewModel evm, int spalten, bool factored)
        {
            double localCcr = 0;

            bool validateCcrSpErhoehen = true;

            // AnkerID 21000 or 22000: ccr comes from getCcrsp with the member thickness and the
            // smallest checked edge of tensioned anchors, capped at max(10 × hef, 60 × dnom);
            // Psi_hsp is then not applied.
            if (ivm.SelectedAnchorType.AnkerID == 21000 || ivm.SelectedAnchorType.AnkerID == 22000) //Hinterschnitt- bzw Bonddübel
            {
                double minRand = getMinRand_BZ3(mvm.DuebelListe.ToList(), Math.Max(10 * mvm.SelectedAnchor.SelectedHef, 60 * mvm.SelectedAnchor.Av_dnom));
                localCcr = mvm.SelectedAnchor.getCcrsp(ivm.DickehText, minRand);
                validateCcrSpErhoehen = false;
            }
            else if (mvm.SelectedAnchor.Type_ChemicalAnchor)
            {
                // Chemical anchors: ccr follows thickness h, giving hef for h ≥ 2 hef, 2.4 hef for
                // h ≤ 1.3 hef and 5 hef - 2 h in between, which meets both ends. Example: hef 100
                // and h 160 give 500 - 320 = 180.
                if (ivm.DickehText >= 2 * mvm.SelectedAnchor.SelectedHef)
                {
                    localCcr = mvm.SelectedAnchor.SelectedHef;
                }
                else if (ivm.DickehText <= 1.3 * mvm.SelectedAnchor.SelectedHef)
                {
                    localCcr = 2.4 * mvm.SelectedAnchor.SelectedHef;
                }
                else
                {
                    localCcr = 5 * mvm.SelectedAnchor.SelectedHef - 2 * ivm.DickehText;
                }
            }
            else if (mvm.SelectedAnchor.Av_hmin_red > 0 && ivm.DickehText < mvm.SelectedAnchor.Av_hmin_Std)
            {
                // With a reduced minimum thickness available and h below Av_hmin_Std, the _min ccr
                // values are used.
                if (spalten == 1)
                {
                    localCcr = mvm.SelectedAnchor.Av_ccrSp1_min;
                }
                else
                {
                    localCcr = mvm.SelectedAnchor.Av_ccrSp2_min;
                }
                // For AnkerID 31000 above Av_hmin_red, ccr runs linearly from Av_ccrSp1_min at
                // Av_hmin_red to Av_ccrSp2_std at Av_hmin_Std, for both cases, and Psi_hsp is not
                // applied. Example: 100 and 200 as limits, h 150, values 240 and 180 give 240 -
                // 0.5 × 60 = 210.
                if (ivm.DickehText > mvm.SelectedAnchor.Av_hmin_red && ivm.SelectedAnchorType.AnkerID == 31000)
                {
                    localCcr = mvm.SelectedAnchor.Av_ccrSp1_min - (ivm.DickehText - mvm.SelectedAnchor.Av_hmin_red) / (mvm.SelectedAnchor.Av_hmin_Std - mvm.SelectedAnchor.Av_hmin_red) * (mvm.SelectedAnchor.Av_ccrSp1_min - mvm.SelectedAnchor.Av_ccrSp2_std);
                    validateCcrSpErhoehen = false;
                }
            }
            else
            {
                if (spalten == 1)
                {
                    localCcr = mvm.SelectedAnchor.Av_ccrSp1_std;
                }
                else
                {
                    localCcr = mvm.SelectedAnchor.Av_ccrSp2_std;
                }
            }


            // Example: ccr 180 gives scr 360, which is also the grouping distance.
            double localScr = 2 * localCcr;

            // The splitting value follows the same thickness split as ccr; BetonZustand Id 0 sets
            // it to 0, which makes the resistance fall back to the smaller of cone and pull-out.
            double n0RKsp = mvm.SelectedAnchor.Av_N0RkSp1_std;
            if (spalten == 2)
            {
                n0RKsp = mvm.SelectedAnchor.Av_N0RkSp2_std;
            }

            if (mvm.SelectedAnchor.Av_hmin_red > 0 && ivm.DickehText < mvm.SelectedAnchor.Av_hmin_Std)
            {
                n0RKsp = mvm.SelectedAnchor.Av_N0RkSp1_min;
                if (spalten == 2)
                {
                    n0RKsp = mvm.SelectedAnchor.Av_N0RkSp2_min;
                }
            }

            if (ivm.SelectedBetonZustand.Id == 0)
            {
                n0RKsp = 0;
            }


            List<List<Duebel>> betonGruppen = new List<List<Duebel>>();
            betonGruppen = getBetongruppen(localScr);

            if (spalten == 1)
            {
                if (factored)
                    evm.Spalten1 = new List<Betonausbruch>();
                else
                    evm.Spalten1_hef = new List<Betonausbruch>();
            }
            else
            {
                if (factored)
                    evm.Spalten2 = new List<Betonausbruch>();
                else
                    evm.Spalten2_hef = new List<Betonausbruch>();
            }

            for (int beton = 0; beton < betonGruppen.Count(); beton++)
            {

                Betonausbruch spaltausbruch = new Betonausbruch();
                spaltausbruch.DuebelGruppe = betonGruppen[beton];
                double tmpCcr = localCcr;
                // Groups with more than one anchor use 1.2 × ccr as the edge limit below. Example:
                // ccr 150 gives 180.
                if (spaltausbruch.DuebelGruppe.Count() > 1)
                {
                    tmpCcr = 1.2 * localCcr;
                }

                spaltausbruch.Ccr = localCcr;
                spaltausbruch.Scr = localScr;
                spaltausbruch.N0RkspETA = n0RKsp;

                bool valid = true;

                // Splitting is not assessed (Bedingung 1) when the smallest edge reaches the limit
                // and the thickness reaches Hmin; CcrspText is raised to the largest such limit
                // seen. Bedingung 2 covers BetonZustand Id 0 with Spaltbewehrung Id 0. Both keep
                // FgEd at zero and end with ratio -1.
                if (Bemessung.getMinRand(spaltausbruch.DuebelGruppe, "") >= tmpCcr && ivm.DickehText >= evm.Hmin)
                {
                    valid = false;
                    spaltausbruch.Spalten_Bedingung = 1;
                    if (evm.CcrspText < tmpCcr)
                    {
                        evm.CcrspText = tmpCcr;
                    }
                    //nichts zu tun
                    spaltausbruch.CMin = Bemessung.getMinRand(spaltausbruch.DuebelGruppe, "");
                }
                else if (ivm.SelectedBetonZustand.Id == 0 && ivm.SelectedSpaltbewehrung.Id == 0)
                {
                    //Spaltversagen nicht maßgebend
                    valid = false;
                    spaltausbruch.Spalten_Bedingung = 2;
                }
                if (valid)
                {

                    spaltausbruch.Spalten_Bedingung = 0;
                    // Load sums follow the same rules as in massgebenderBetonausbruch: FgElod is
                    // kept only when all anchors share the first anchor's positive NElod.
                    double n0el = spaltausbruch.DuebelGruppe[0].SelectedEinwirkungDuebel.NElod;

                    foreach (Duebel dubi in spaltausbruch.DuebelGruppe)
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                        {
                            spaltausbruch.FgEd = spaltausbruch.FgEd + dubi.SelectedEinwirkungDuebel.DeltaNEd;
                            if (!mvm.SelectedAnchor.Property_fatigueBemI)
                            {
                                spaltausbruch.FgElod = 0;
                            }
                            else
                            {
                                if (n0el > 0)
                                {
                                    if (dubi.SelectedEinwirkungDuebel.NElod.Equals(n0el))
                                    {
                                        spaltausbruch.FgElod = spaltausbruch.FgElod + dubi.SelectedEinwirkungDuebel.NElod;
                                        continue;
                                    }
                                }
                                n0el = -1;
                                spaltausbruch.FgElod = 0;
                            }

                        }
                        else
                        {
                            spaltausbruch.FgEd = spaltausbruch.FgEd + dubi.SelectedEinwirkungDuebel.Nzd;
                        }

                    }


                    spaltausbruch.Id = beton;
                    if (factored)
                    {
                        // In factored mode Factor = max(CMax / ccr, SMax / scr), but unlike the
                        // cone check CMax is not replaced when getMaxRand returns zero or less.
                        spaltausbruch.CMax = Bemessung.getMaxRand(spaltausbruch.DuebelGruppe, localCcr);
                        spaltausbruch.SMax = Bemessung.get_sMax(spaltausbruch.DuebelGruppe, localScr);
                        double cFactor = 0;
                        double sFactor = 0;

                        if (spaltausbruch.CMax > 0)
                        {
                            cFactor = spaltausbruch.CMax / localCcr;
                            sFactor = spaltausbruch.SMax / localScr;
                            spaltausbruch.Factor = Math.Max(cFactor, sFactor);
                        }
                        else
                        {
                            spaltausbruch.Factor = 1;
                        }

                    }
                    else
                    {
                        spaltausbruch.Factor = 1;
                    }
                    spaltausbruch.CcrStrich = localCcr * spaltausbruch.Factor;
                    spaltausbruch.ScrStrich = localScr * spaltausbruch.Factor;
                    spaltausbruch.HefStrich = mvm.SelectedAnchor.SelectedHef * spaltausbruch.Factor;

                    spaltausbruch.CMin = Bemessung.getMinRand(spaltausbruch.DuebelGruppe, "");
                    spaltausbruch.F0Rk = evm.K1 * Math.Sqrt((evm.Fck)) * Math.Pow(spaltausbruch.HefStrich, 1.5) / 1000;

                    // Pull-out side: chemical anchors use the bond formula; others scale N0Rkp
                    // from evm by PsiC and Factor^1.5, so N0Rkp must already be set on evm.
                    if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                    {
                        double tmpTau = evm.TauRkcr;
                        if (ivm.SelectedBetonZustand.Id == 1)
                        {
                            tmpTau = evm.TauRkucr;
                        }
                        spaltausbruch.NRkp = evm.PsiSus * (tmpTau) * evm.PsiC * Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch * spaltausbruch.HefStrich / 1000;
                    }
                    else
                    {
                        spaltausbruch.NRkp = evm.N0Rkp * evm.PsiC * Math.Pow(spaltausbruch.Factor, 1.5);
                    }

                    // Without a positive splitting value, the smaller of cone and pull-out is used
                    // and tagged "c" or "p", with "p" on equality; otherwise the scaled splitting
                    // value is tagged "sp". Example: F0Rk 40 and NRkp 35 give 35 and "p".
                    if (spaltausbruch.N0RkspETA <= 0)
                    {
                        if (spaltausbruch.F0Rk < spaltausbruch.NRkp)
                        {
                            spaltausbruch.N0Rksp = spaltausbruch.F0Rk;
                            spaltausbruch.TypN0Rksp = "c";
                        }
                        else
                        {
                            spaltausbruch.N0Rksp = spaltausbruch.NRkp;
                            spaltausbruch.TypN0Rksp = "p";
                        }
                    }
                    else
                    {
                        spaltausbruch.N0Rksp = spaltausbruch.N0RkspETA * Math.Pow(spaltausbruch.Factor, 1.5) * evm.PsiC;
                        spaltausbruch.TypN0Rksp = "sp";
                    }

                    spaltausbruch.A0N = Math.Pow(spaltausbruch.ScrStrich, 2);
                    spaltausbruch.PathFlaechen = new List<PathGeometry>();
                    PathGeometry pathGeometry = new PathGeometry();
                    for (int i = 0; i < spaltausbruch.DuebelGruppe.Count; i++)
                    {
                        spaltausbruch.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Z", spaltausbruch.DuebelGruppe[i], spaltausbruch.ScrStrich, spaltausbruch.Scr, spaltausbruch.SMax, spaltausbruch.CMax, factored));
                        pathGeometry = Geometry.Combine(spaltausbruch.PathFlaechen.Last(), pathGeometry, GeometryCombineMode.Union, null);
                    }
                    spaltausbruch.PathFlaechen.Add(pathGeometry);
                    spaltausbruch.AN = spaltausbruch.PathFlaechen.Last().GetArea();
                    spaltausbruch.AN = spaltausbruch.PathFlaechen.Last().GetArea();



                    // Area and edge factors are formed as in the cone check, with CcrStrich and
                    // ScrStrich from the same Factor.
                    spaltausbruch.Psi_A = spaltausbruch.AN / spaltausbruch.A0N;
                    spaltausbruch.Psi_s = Math.Min(1.0, 0.7 + 0.3 * (spaltausbruch.CMin / spaltausbruch.CcrStrich));
                    if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                    {
                        spaltausbruch.Psi_re = 1.0;
                    }
                    else
                    {
                        spaltausbruch.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                    }

                    if (validateCcrSpErhoehen)
                    {
                        // Psi_hsp raises the resistance for thicker members; see getPsi_hsp for a
                        // worked value.
                        spaltausbruch.Psi_hsp = getPsi_hsp(spaltausbruch.CMin, evm.Hmin);
                    }
                    else
                    {
                        spaltausbruch.Psi_hsp = 1;
                    }


                    double[] tmp = new double[4];
                    tmp = getExzentrizitaet(spaltausbruch.DuebelGruppe, spaltausbruch.FgEd, spaltausbruch.ScrStrich);
                    spaltausbruch.Dist_ex = tmp[0];
                    spaltausbruch.Dist_ey = tmp[1];
                    spaltausbruch.Psi_ecx = tmp[2];
                    spaltausbruch.Psi_ecy = tmp[3];



                    spaltausbruch.FRk = spaltausbruch.N0Rksp * spaltausbruch.Psi_A * spaltausbruch.Psi_s * spaltausbruch.Psi_re * spaltausbruch.Psi_ecx * spaltausbruch.Psi_ecy * spaltausbruch.Psi_hsp;
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                    {
                        spaltausbruch.FRk = spaltausbruch.FRk * evm.AlphaEqNsp * evm.RedFactDeltaNeq;
                    }

                    // The divisor is evm.GammaMc, so a concrete cone method must have set it on
                    // evm before this call.
                    spaltausbruch.FRd = spaltausbruch.FRk / evm.GammaMc;
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                    {
                        spaltausbruch.DFRdc0n = spaltausbruch.FRk * mvm.SelectedAnchor.Av_nfatN[evm.LastZyklus] / evm.GammaMc;
                        spaltausbruch.DFRdcEn = spaltausbruch.DFRdc0n * (1 - spaltausbruch.FgElod / spaltausbruch.FRd);

                        // Fatigue uses the same reduction by FgElod / FRd as the cone check.
                        spaltausbruch.StatusFd = Math.Round(spaltausbruch.FgEd / spaltausbruch.DFRdcEn, 4);
                    }
                    else
                    {
                        spaltausbruch.StatusFd = Math.Round(spaltausbruch.FgEd / spaltausbruch.FRd, 4);
                    }


                }
                else
                {
                    // Groups not assessed keep ratio -1 and report the unscaled ccr as CcrStrich.
                    spaltausbruch.StatusFd = -1;
                    spaltausbruch.CcrStrich = localCcr;
                }

                if (spalten == 1)
                {
                    if (factored)
                    {
                        evm.Spalten1.Add(spaltausbruch);
                        if (spaltausbruch.FgEd > 0)
                            saveDetails(spaltausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Spalten1_" + (beton + 1).ToString() + ".txt");
                    }
                    else
                    {
                        evm.Spalten1_hef.Add(spaltausbruch);
                        if (spaltausbruch.FgEd > 0)
                            saveDetails(spaltausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Spalten1_hef_" + (beton + 1).ToString() + ".txt");
                    }
                }
                else
                {
                    if (factored)
                    {
                        evm.Spalten2.Add(spaltausbruch);
                        if (spaltausbruch.FgEd > 0)
                            saveDetails(spaltausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Spalten2_" + (beton + 1).ToString() + ".txt");
                    }
                    else
                    {
                        evm.Spalten2_hef.Add(spaltausbruch);
                        if (spaltausbruch.FgEd > 0)
                            saveDetails(spaltausbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Spalten2_hef_" + (beton + 1).ToString() + ".txt");
                    }
                }


            }


            // Governing group by highest StatusFd, the first on ties; NameMassgLF labels which
            // list it came from. There is no count check, so at least one group must exist.
            int indexName = 0;
            if (spalten == 1)
            {
                if (factored)
                {
                    for (int i = 0; i < evm.Spalten1.Count(); i++)
                    {
                        if (evm.Spalten1[i].StatusFd > evm.Spalten1[indexName].StatusFd)
                        {
                            indexName = i;
                        }
                    }
                    evm.MassgSpalten1 = new Betonausbruch();
                    evm.MassgSpalten1 = evm.Spalten1[indexName];
                    evm.MassgSpalten1.NameMassgLF = "MassgSpalten1";
                }
                else
                {
                    for (int i = 0; i < evm.Spalten1_hef.Count(); i++)
                    {
                        if (evm.Spalten1_hef[i].StatusFd > evm.Spalten1_hef[indexName].StatusFd)
                        {
                            indexName = i;
                        }
                    }

                    evm.MassgSpalten1_hef = new Betonausbruch();
                    evm.MassgSpalten1_hef = evm.Spalten1_hef[indexName];
                    evm.MassgSpalten1_hef.NameMassgLF = "MassgSpalten1_hef";
                }
            }
            else
            {
                if (factored)
                {
                    for (int i = 0; i < evm.Spalten2.Count(); i++)
                    {
                        if (evm.Spalten2[i].StatusFd > evm.Spalten2[indexName].StatusFd)
                        {
                            indexName = i;
                        }
                    }
                    evm.MassgSpalten2 = new Betonausbruch();
                    evm.MassgSpalten2 = evm.Spalten2[indexName];
                    evm.MassgSpalten2.NameMassgLF = "MassgSpalten2";
                }
                else
                {
                    for (int i = 0; i < evm.Spalten2_hef.Count(); i++)
                    {
                        if (evm.Spalten2_hef[i].StatusFd > evm.Spalten2_hef[indexName].StatusFd)
                        {
                            indexName = i;
                        }
                    }
                    evm.MassgSpalten2_hef = new Betonausbruch();
                    evm.MassgSpalten2_hef = evm.Spalten2_hef[indexName];
                    evm.MassgSpalten2_hef.NameMassgLF = "MassgSpalten2_hef";
                }
            }
        }

        /// <summary>
        /// Writes text to a file in ValidationDateiPfad only when ZwischenwerteChecked is set. A
        /// missing directory is created; if that fails, or no directory is given, a message box is
        /// shown and nothing is written. With a ValidationDateiName, the name without line breaks
        /// and ".xlsx" is put before datei. Example: "Projekt.xlsx" and "_LF1_Spalten1_1.txt" give
        /// "Projekt_LF1_Spalten1_1.txt".
        /// </summary>
        private static void saveDetails(string text, string datei)
        {
            if (MainWindow.mainViewModel.ZwischenwerteChecked)
            {
                if (mvm.ValidationDateiPfad != "")
                {
                    if (!Directory.Exists(mvm.ValidationDateiPfad))
                    {
                        try
                        {
                            Directory.CreateDirectory(mvm.ValidationDateiPfad);
                        }
                        catch (Exception)
                        {
                            string messageBoxText = "Fehler";
                            CustomMessageBox.Show("Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.", messageBoxText, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                    }
                }
                else
                {
                    string messageBoxText = "Fehler";
                    CustomMessageBox.Show("Dateipfad angeben", messageBoxText, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                string pfad2 = datei;
                if (mvm.ValidationDateiName != "")
                {
                    pfad2 = mvm.ValidationDateiName;

                    if (pfad2.Contains("\n"))
                    {
                        pfad2 = pfad2.Replace("\n", "");
                    }

                    if (pfad2.Contains(".xlsx"))
                    {
                        pfad2 = pfad2.Replace(".xlsx", "");
                    }
                    pfad2 = pfad2 + datei;
                }
                // The path is joined with a backslash; File.CreateText replaces an existing file
                // of that name, and the writer is closed right after the single line is written.
                StreamWriter datei1 = File.CreateText(MainWindow.mainViewModel.ValidationDateiPfad + @"\" + pfad2);

                datei1.WriteLine(text);

                datei1.Close();



            }
        }

        /// <summary>
        /// One group per listed anchor, in list order, each holding a new Duebel constructed from
        /// that anchor; unloaded anchors are included.
        /// </summary>
        private static List<List<Duebel>> getEinzelduebel()
        {
            List<List<Duebel>> betonGruppen = new List<List<Duebel>>();
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                betonGruppen.Add(new List<Duebel>());
                betonGruppen[i].Add(new Duebel(mvm.DuebelListe[i]));
            }


            return betonGruppen;
        }

        /// <summary>
        /// Groups tensioned anchors by chained proximity. Each anchor's query selects loaded
        /// anchors whose X and Z lie within ± grenze of it; windows are merged into the group
        /// already holding the anchor, then groups sharing any anchor are merged. Example: grenze
        /// 100 and anchors at X 0, 80 and 160 form one group, though the outer two are 160 apart.
        /// Unloaded anchors end up in no group.
        /// </summary>
        private static List<List<Duebel>> getBetongruppen(double grenze)
        {
            IOrderedEnumerable<Duebel>[] tmpQuery = new IOrderedEnumerable<Duebel>[mvm.DuebelListe.Count()];


            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                double borderTop = mvm.DuebelListe[i].MyPosition.Z - grenze;
                double borderBottom = mvm.DuebelListe[i].MyPosition.Z + grenze;
                double borderRight = mvm.DuebelListe[i].MyPosition.X + grenze;
                double borderLeft = mvm.DuebelListe[i].MyPosition.X - grenze;

                // The queries are deferred LINQ, evaluated when Contains and ToList run below,
                // against the anchor loads at that time, and ordered by Id.
                tmpQuery[i] = from s in mvm.DuebelListe
                              where (s.SelectedEinwirkungDuebel.Nzd > 0 || s.SelectedEinwirkungDuebel.DeltaNEd > 0) &&
                              s.MyPosition.Z <= borderBottom &&
                              s.MyPosition.Z >= borderTop &&
                              s.MyPosition.X <= borderRight &&
                              s.MyPosition.X >= borderLeft
                              orderby s.Id
                              select s;


            }

            List<List<Duebel>> betonGruppen = new List<List<Duebel>>();
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                for (int j = 0; j < mvm.DuebelListe.Count(); j++)
                {
                    // tmpQuery[j] contains anchor i only if i is loaded and lies in j's window, so
                    // an unloaded anchor never starts or joins a group.
                    if (tmpQuery[j].Contains(mvm.DuebelListe[i]))
                    {
                        if (betonGruppen.Count() < 1)
                        {
                            betonGruppen.Add(new List<Duebel>());
                            betonGruppen[betonGruppen.Count() - 1] = myUnion(betonGruppen[betonGruppen.Count() - 1], tmpQuery[j].ToList());
                        }
                        else
                        {
                            bool found = false;
                            for (int k = 0; k < betonGruppen.Count(); k++)
                            {
                                if (betonGruppen[k].Contains(mvm.DuebelListe[i]))
                                {
                                    betonGruppen[k] = myUnion(betonGruppen[k], tmpQuery[j].ToList());
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                betonGruppen.Add(new List<Duebel>());
                                betonGruppen[betonGruppen.Count() - 1] = myUnion(betonGruppen[betonGruppen.Count() - 1], tmpQuery[j].ToList());
                            }
                        }
                    }
                }
            }

            // Merge pass: when two groups share an anchor, j is merged into i and removed. Setting
            // i to -1, j to Count and breaking ends both inner loops and restarts from group 0,
            // until no two groups overlap.
            for (int i = 0; i < betonGruppen.Count(); i++)
            {
                for (int j = 0; j < betonGruppen.Count(); j++)
                {
                    if (i != j)
                    {
                        foreach (Duebel dueb in betonGruppen[j])
                        {
                            if (betonGruppen[i].Contains(dueb))
                            {
                                betonGruppen[i] = myUnion(betonGruppen[i], betonGruppen[j]);
                                betonGruppen.RemoveAt(j);
                                i = -1;
                                j = betonGruppen.Count();
                                break;
                            }

                        }
                    }
                }
            }

            return betonGruppen;
        }

        /// <summary>
        /// Returns exactly one group with all anchors whose Fresd is positive, ordered by Id; that
        /// group is empty when none are.
        /// </summary>
        private static List<List<Duebel>> getBetongruppenMF()
        {
            IOrderedEnumerable<Duebel> tmpQuery = null;
            tmpQuery = from s in mvm.DuebelListe
                       where (s.SelectedEinwirkungDuebel.Fresd > 0)
                       orderby s.Id
                       select s;


            List<List<Duebel>> betonGruppen = new List<List<Duebel>>
            {
                tmpQuery.ToList()
            };

            return betonGruppen;
        }

        /// <summary>
        /// Appends entries of vergleich not yet present and returns ausgangsListe; if that is null
        /// or empty, vergleich itself is returned, so the caller holds the same list object as the
        /// argument. Presence is checked with Duebel's Equals.
        /// </summary>
        private static List<Duebel> myUnion(List<Duebel> ausgangsListe, List<Duebel> vergleich)
        {
            if (ausgangsListe == null || ausgangsListe.Count() == 0)
            {
                ausgangsListe = vergleich;
            }
            else
            {
                for (int i = 0; i < vergleich.Count(); i++)
                {
                    if (!ausgangsListe.Contains(vergleich[i]))
                    {
                        ausgangsListe.Add(vergleich[i]);
                    }

                }
            }
            return ausgangsListe;
        }

        /// <summary>
        /// Psi_hsp = min((h / hmin)^(2/3), (hef + 1.5 c1) / hmin raised to 2/3 and clamped to [1,
        /// 2]). Example: h 200, hmin 100, hef 80, c1 100 give 2^(2/3) ≈ 1.587 and 2.3^(2/3) ≈
        /// 1.742, so 1.587.
        /// </summary>
        public static double getPsi_hsp(double c1, double hmin)
        {
            double tmp1 = Math.Pow(ivm.DickehText / hmin, 2.0 / 3.0);
            double tmp2 = Math.Min(Math.Max(1.0, Math.Pow((mvm.SelectedAnchor.SelectedHef + 1.5 * c1) / hmin, 2.0 / 3.0)), 2);
            return Math.Min(tmp1, tmp2);
        }

        /// <summary>
        /// Smallest edge distance over the checked edges of anchors with Nzd above zero, starting
        /// from ccr and never above it; with no checked edge or no loaded anchor ccr is returned.
        /// Example: ccr 600 and a loaded anchor with checked left 120 and top 90 give 90.
        /// </summary>
        public static double getMinRand_BZ3(List<Duebel> betonGruppe, double ccr)
        {
            double min = ccr;
            for (int i = 0; i < betonGruppe.Count(); i++)
            {
                if (betonGruppe[i].SelectedEinwirkungDuebel.Nzd > 0)
                {
                    if (ivm.RandLinksChecked)
                    {
                        min = Math.Min(min, betonGruppe[i].RandLinks);
                    }
                    if (ivm.RandRechtsChecked)
                    {
                        min = Math.Min(min, betonGruppe[i].RandRechts);
                    }
                    if (ivm.RandObenChecked)
                    {
                        min = Math.Min(min, betonGruppe[i].RandOben);
                    }
                    if (ivm.RandUntenChecked)
                    {
                        min = Math.Min(min, betonGruppe[i].RandUnten);
                    }
                }
            }
            return min;
        }

        /// <summary>
        /// Eccentricity of the load resultant from the group's geometric centre in X and Z, with
        /// factor 1 / (1 + 2 e / scr), capped at 1. Single anchors get 0 and 1. Example: anchors at
        /// X 0 and 100 with loads 10 and 30, NgEd 40: load centre 75, geometric 50, ex 25; scr 300
        /// gives 1 / (1 + 50 / 300) ≈ 0.857.
        /// </summary>
        private static double[] getExzentrizitaet(List<Duebel> betonGruppe, double NgEd, double scr)
        {
            double distEx = 0;
            double distEy = 0;
            double psiEx = 1;
            double psiEy = 1;
            if (betonGruppe.Count() > 1)
            {
                double pX = 0;
                double pY = 0;
                double npX = 0;
                double npY = 0;

                foreach (Duebel dued in betonGruppe)
                {
                    pX += dued.MyPosition.X;
                    pY += dued.MyPosition.Z;
                    // Action Id 3 weights positions by load range, others by Nzd; NgEd must be the
                    // sum of the same weights for the first term to be a weighted mean.
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                    {
                        npX += dued.SelectedEinwirkungDuebel.DeltaNEd * dued.MyPosition.X;
                        npY += dued.SelectedEinwirkungDuebel.DeltaNEd * dued.MyPosition.Z;
                    }
                    else
                    {
                        npX += dued.SelectedEinwirkungDuebel.Nzd * dued.MyPosition.X;
                        npY += dued.SelectedEinwirkungDuebel.Nzd * dued.MyPosition.Z;
                    }


                }
                distEx = Math.Abs(npX / NgEd - pX / betonGruppe.Count());
                distEy = Math.Abs(npY / NgEd - pY / betonGruppe.Count());
                if (distEx > 0)
                {
                    psiEx = Math.Min(1 / (1 + 2 * distEx / scr), 1);
                }
                if (distEy > 0)
                {
                    psiEy = Math.Min(1 / (1 + 2 * distEy / scr), 1);
                }
            }

            double[] rueckgabe = new double[] { distEx, distEy, psiEx, psiEy };

            return rueckgabe;
        }




        /// <summary>
        /// Builds a rectangle around each anchor reaching scrN / 2 in each direction, cut to the
        /// anchor's distance on every checked edge. The single rectangles are returned followed by
        /// their union as the last entry. Example: scrN 300 and an anchor at (0,0) with a checked
        /// left edge at 100 give a rectangle from (-100,-150) to (150,150).
        /// </summary>
        private static List<PathGeometry> getPathFlaechen(List<Duebel> betonGruppe, double scrN)
        {
            double c1 = scrN / 2;
            double c2 = c1;
            double c3 = c1;
            double c4 = c1;
            double c5 = c1;

            if (ivm.RandLinksChecked)
            {
                c2 = Math.Min(betonGruppe.ElementAt(0).RandLinks, c1);
            }
            if (ivm.RandRechtsChecked)
            {
                c3 = Math.Min(betonGruppe.ElementAt(0).RandRechts, c1);
            }
            if (ivm.RandObenChecked)
            {
                c4 = Math.Min(betonGruppe.ElementAt(0).RandOben, c1);
            }
            if (ivm.RandUntenChecked)
            {
                c5 = Math.Min(betonGruppe.ElementAt(0).RandUnten, c1);
            }

            Point upperLeftCorner = new Point(betonGruppe.ElementAt(0).MyPosition.X - c2, betonGruppe.ElementAt(0).MyPosition.Z - c4);
            Point lowerRightCorner = new Point(betonGruppe.ElementAt(0).MyPosition.X + c3, betonGruppe.ElementAt(0).MyPosition.Z + c5);
            RectangleGeometry tmp1 = new RectangleGeometry(new Rect(upperLeftCorner, lowerRightCorner));
            PathGeometry tmpRech1 = new PathGeometry();
            tmpRech1.AddGeometry(tmp1);
            List<PathGeometry> pathFlaechen = new List<PathGeometry>();
            pathFlaechen.Add(tmpRech1);
            if (betonGruppe.Count() > 1)
            {
                // Each further anchor recomputes all four extents, so an unchecked edge falls back
                // to scrN / 2 instead of keeping the previous anchor's value.
                for (int k = 1; k < betonGruppe.Count(); k++)
                {
                    if (ivm.RandLinksChecked)
                    {
                        c2 = Math.Min(betonGruppe.ElementAt(k).RandLinks, c1);
                    }
                    else
                    {
                        c2 = c1;
                    }
                    if (ivm.RandRechtsChecked)
                    {
                        c3 = Math.Min(betonGruppe.ElementAt(k).RandRechts, c1);
                    }
                    else
                    {
                        c3 = c1;
                    }
                    if (ivm.RandObenChecked)
                    {
                        c4 = Math.Min(betonGruppe.ElementAt(k).RandOben, c1);
                    }
                    else
                    {
                        c4 = c1;
                    }
                    if (ivm.RandUntenChecked)
                    {
                        c5 = Math.Min(betonGruppe.ElementAt(k).RandUnten, c1);
                    }
                    else
                    {
                        c5 = c1;
                    }
                    upperLeftCorner = new Point(betonGruppe.ElementAt(k).MyPosition.X - c2, betonGruppe.ElementAt(k).MyPosition.Z - c4);
                    lowerRightCorner = new Point(betonGruppe.ElementAt(k).MyPosition.X + c3, betonGruppe.ElementAt(k).MyPosition.Z + c5);
                    RectangleGeometry tmp2 = new RectangleGeometry(new Rect(upperLeftCorner, lowerRightCorner));
                    PathGeometry tmpRech2 = new PathGeometry();
                    tmpRech2.AddGeometry(tmp2);
                    pathFlaechen.Add(tmpRech2);
                    // The union accumulates into tmpRech1, which starts as the first anchor's
                    // rectangle.
                    tmpRech1 = Geometry.Combine(tmpRech1, tmp2, GeometryCombineMode.Union, null);
                }
            }
            pathFlaechen.Add(tmpRech1);
            return pathFlaechen;
        }

        /// <summary>
        /// Returns the same Psi_MN as the inline chain in massgebenderBetonausbruch, without the
        /// condition code. It gives 1 when AbstandsmontageSelectedItem.ID is above 0,
        /// NichtmetallChecked is set, the distance reaches 1.5 hef, minRand is below 1.5 hef, or
        /// compression is under 80 % of tension. Otherwise, with positive compression, it gives
        /// max(1, 2 - distance / (1.5 hef)).
        /// </summary>
        private static double getPsi_MN(ref ErgebnisViewModel evm, double minRand)
        {
            double result = 1;
            if (ivm.AbstandsmontageSelectedItem.ID > 0 || ivm.NichtmetallChecked || evm.DistanzZugDruckpunkt >= 1.5 * mvm.SelectedAnchor.SelectedHef)
            {
                return 1;
            }
            else if (minRand < 1.5 * mvm.SelectedAnchor.SelectedHef)
            {
                return 1;
            }
            else if (evm.SummeDrucklast / evm.SummeZuglast < 0.8)
            {
                return 1;
            }
            else if (evm.SummeDrucklast > 0)
            {
                result = Math.Max(1, 2 - evm.DistanzZugDruckpunkt / (1.5 * mvm.SelectedAnchor.SelectedHef));
            }
            return result;
        }

        /// <summary>
        /// True when d1 lies within 10E-37, that is 1e-36, of d2, bounds included. Example:
        /// dEquals(1e-40, 0) is true, dEquals(1e-30, 0) is false.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            if (d1 <= d2 + 10E-37 && d1 >= d2 - 10E-37) return true;
            return false;
        }
    }
}
