/*
 * Runs the anchor design checks for a fastening and provides the geometry and spacing helpers used
 * for the concrete checks. Each calc entry point first calls getDetailWerte, which writes partial
 * factors and per-case coefficients onto the ErgebnisViewModel from the shared static view models.
 * It then runs the tension and shear checks of CalcZuglasten and CalcQuerlasten, then interaction
 * and the redundancy limit, and finally adds at most one message. Interaction and limit raise
 * StatusMax but never lower it. The geometry helpers build each anchor's reduced projected area
 * with WPF geometry combination and a two-site Voronoi edge, and also derive edge distances and
 * mean spacings.
 */
using AnchorDesign.Backend;
using AnchorDesign.Utils;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace AnchorDesign.Calculation
{
    public abstract class Bemessung
    {
        /// <summary>
        /// Both fields are read once, when the class is first used. If MainWindow.mainViewModel or
        /// its InputViewModel is replaced later, these fields keep pointing at the earlier
        /// instances. Some methods below read MainWindow.mainViewModel directly instead of using
        /// them.
        /// </summary>
        private static MainViewModel mvm = MainWindow.mainViewModel;
        private static InputViewModel ivm = mvm.InputViewModel;

        /// <summary>
        /// Steel tension always runs. The other tension checks run only if tension is present, and
        /// chemical anchors take the combined pull-out/bond check instead of plain pull-out. Shear
        /// checks need shear, and interaction needs both. The closing if/else-if chain adds at most
        /// one message, in the order shown.
        /// </summary>
        public static void calcEC2(ref ErgebnisViewModel evm)
        {
            getDetailWerte(ref evm);

            CalcZuglasten.statusStahlZug(ref evm);

            if (evm.ZugkraefteVorhanden)
            {
                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                {
                    CalcZuglasten.statusKombi_H_B(ref evm);
                }
                else
                {
                    CalcZuglasten.statusHerausziehen(ref evm);
                }
                CalcZuglasten.statusBetonausbruch(ref evm);
                CalcZuglasten.statusSpalten(ref evm);
            }

            if (evm.QuerkraefteVorhanden)
            {
                CalcQuerlasten.statusStahlQuerzug(ref evm);
                CalcQuerlasten.statusStahlQuerzugHebelarm(ref evm);
                CalcQuerlasten.statusPryout(ref evm);
                CalcQuerlasten.statusBetonkantenbruch(ref evm);
            }

            if (evm.ZugkraefteVorhanden && evm.QuerkraefteVorhanden)
            {
                statusInteraktion(ref evm);
            }

            // For this design method the redundancy limit check also feeds StatusMax, before the
            // messages are chosen.
            if (ivm.SelectedBemessungsverfahren.Id == 2) //EOTA TR 055
            {
                statusGrenzwert_CMB(ref evm);
            }

            // For this anchor type, a fixture thickness below TfixminRed takes precedence over the
            // other two messages. It also marks the DimtText field red and puts the rounded
            // minimum into its tooltip.
            if (ivm.SelectedAnchorType.AnkerID == 63000 && ivm.DimtText < evm.TfixminRed)
            {
                string confirmText = evm.TfixminRed + "";
                evm.MeldungenListe.Add(new Meldungen(30, "Die_von_der_Querlast_abhaengige_Anbauteildicke_ist_unterschritten!", "Mindestwert_mm::" + confirmText, ""));
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimtText");
                mvm.DimtTextTT = "[txt]" + "Mindestanbauteildicke_ph_mm" + ":: " + evm.TfixminRed.ToString("0") + "[/txt]";
            }
            else if (evm.StatusVdsM == double.PositiveInfinity)
            {
                // An infinite lever-arm utilisation means no bending check could be made. The
                // message then reports the tension/compression steel utilisation text.
                evm.MeldungenListe.Add(new Meldungen(10, "Stahlversagen_mit_Hebelarm", "Auslastung_durch_Zug_oder_Drucklast::" + evm.StatusVdsNText, "Kein_Biegenachweis_moeglich."));
            }
            else if (evm.StatusMax > 1)
            {
                // The percent format multiplies by 100, so StatusMax 1.234 gives 0.234, shown as "
                // 23.4 %".
                string excStatusMax = (evm.StatusMax - 1).ToString(" 0.0 %");
                evm.MeldungenListe.Add(new Meldungen(10, "Bemessungsgrenze_um_XXX_ueberschritten!::" + excStatusMax));
            }
        }
        /// <summary>
        /// Runs the same check sequence and messages as the single-argument overload, writing all
        /// results to evm.
        /// </summary>
        public static void calcEC2(ref ErgebnisViewModel evm, ref ErgebnisViewModel evmStat)
        {
            getDetailWerte(ref evm);

            CalcZuglasten.statusStahlZug(ref evm);

            if (evm.ZugkraefteVorhanden)
            {
                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                {
                    CalcZuglasten.statusKombi_H_B(ref evm);
                }
                else
                {
                    CalcZuglasten.statusHerausziehen(ref evm);
                }
                CalcZuglasten.statusBetonausbruch(ref evm);
                CalcZuglasten.statusSpalten(ref evm);
            }

            if (evm.QuerkraefteVorhanden)
            {
                CalcQuerlasten.statusStahlQuerzug(ref evm);
                CalcQuerlasten.statusStahlQuerzugHebelarm(ref evm);
                CalcQuerlasten.statusPryout(ref evm);
                CalcQuerlasten.statusBetonkantenbruch(ref evm);
            }

            if (evm.ZugkraefteVorhanden && evm.QuerkraefteVorhanden)
            {
                statusInteraktion(ref evm);
            }

            if (ivm.SelectedBemessungsverfahren.Id == 2) //EOTA TR 055
            {
                statusGrenzwert_CMB(ref evm);
            }

            if (ivm.SelectedAnchorType.AnkerID == 63000 && ivm.DimtText < evm.TfixminRed)
            {
                string confirmText = evm.TfixminRed + "";
                evm.MeldungenListe.Add(new Meldungen(30, "Die_von_der_Querlast_abhaengige_Anbauteildicke_ist_unterschritten!", "Mindestwert_mm::" + confirmText, ""));
                MainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimtText");
                mvm.DimtTextTT = "[txt]" + "Mindestanbauteildicke_ph_mm" + ":: " + evm.TfixminRed.ToString("0") + "[/txt]";
            }
            else if (evm.StatusVdsM == double.PositiveInfinity)
            {
                evm.MeldungenListe.Add(new Meldungen(10, "Stahlversagen_mit_Hebelarm", "Auslastung_durch_Zug_oder_Drucklast::" + evm.StatusVdsNText, "Kein_Biegenachweis_moeglich."));
            }
            else if (evm.StatusMax > 1)
            {
                string excStatusMax = (evm.StatusMax - 1).ToString(" 0.0 %");
                evm.MeldungenListe.Add(new Meldungen(10, "Bemessungsgrenze_um_XXX_ueberschritten!::" + excStatusMax));
            }
        }

        /// <summary>
        /// This sequence has no chemical-anchor branch, no lever-arm or concrete edge check and no
        /// redundancy limit, and it adds no messages. Steel uses the dynamic variants, and concrete
        /// cone runs before pull-out.
        /// </summary>
        public static void calcEC2_TR061(ref ErgebnisViewModel evm)
        {
            getDetailWerte(ref evm);

            CalcZuglasten.statusStahlZugDynaI(ref evm);

            if (evm.ZugkraefteVorhanden)
            {
                CalcZuglasten.statusBetonausbruch(ref evm);
                // This anchor type gets its own pull-out routine. Every other type uses the
                // standard one.
                if (ivm.SelectedAnchorType.AnkerID == 93000)
                {
                    CalcZuglasten.statusHerausziehenDynaI_VMZ(ref evm);
                }
                else
                {
                    CalcZuglasten.statusHerausziehen(ref evm);
                }
                CalcZuglasten.statusSpalten(ref evm);
            }

            if (evm.QuerkraefteVorhanden)
            {
                CalcQuerlasten.statusStahlQuerzugDyna(ref evm);
                CalcQuerlasten.statusPryout(ref evm);
            }

            if (evm.ZugkraefteVorhanden && evm.QuerkraefteVorhanden)
            {
                statusInteraktion(ref evm);
            }
        }

        /// <summary>
        /// Only the cone check of this method, steel shear with lever arm and the redundancy limit
        /// are run. The limit check is called here whatever design method is selected.
        /// </summary>
        public static void calcEC2_VerfahrenB(ref ErgebnisViewModel evm)
        {
            getDetailWerte(ref evm);

            CalcZuglasten.statusBetonausbruch_B(ref evm);
            CalcQuerlasten.statusStahlQuerzugHebelarm(ref evm);
            statusGrenzwert_CMB(ref evm);            

            if (evm.StatusVdsM == double.PositiveInfinity)
            {
                // This message shows the tension steel text StatusNdsText, where calcEC2 shows
                // StatusVdsNText.
                evm.MeldungenListe.Add(new Meldungen(10, "Stahlversagen_mit_Hebelarm", "Auslastung_durch_Zug_oder_Drucklast::" + evm.StatusNdsText, "Kein_Biegenachweis_moeglich."));
            }
            else if (evm.StatusMax > 1)
            {
                string excStatusMax = (evm.StatusMax - 1).ToString(" 0.0 %");
                evm.MeldungenListe.Add(new Meldungen(10, "Bemessungsgrenze_um_XXX_ueberschritten!::" + excStatusMax));
            }
        }

        /// <summary>
        /// Steel interaction is evaluated per anchor as N^α + V^α. For example, N 0.6 and V 0.5
        /// with α 2 give 0.36 + 0.25 = 0.61. Concrete interaction is evaluated once for the group
        /// from the governing concrete ratios. The per-anchor arrays must hold at least as many
        /// entries as DuebelListe.
        /// </summary>
        public static void statusInteraktion(ref ErgebnisViewModel evm)
        {
            // Set only when some anchor carries both tension and shear. Otherwise StatusIds
            // becomes -1, so it can never govern StatusIdMax.
            bool interaktMinMax = false;
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // α stays 1, a linear sum, for seismic action (Id 1). Id 3 takes the anchor's own
                // exponent, and every other action uses 2.
                evm.AlphaIdsi[i] = 1;
                if (evm.StatusNdsi[i] > 0 && evm.StatusVdsi[i] > 0)
                {
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) // stat+dyn vereinfacht
                    {
                        evm.AlphaIdsi[i] = mvm.SelectedAnchor.Av_alpha_sn;
                    }
                    else if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 1) // = alles ausser seismisch
                    {
                        evm.AlphaIdsi[i] = 2;
                    }
                    interaktMinMax = true;

                    // Rounded to three decimals, like the concrete interaction values below.
                    evm.StatusIdsi[i] = Math.Round(Math.Pow(evm.StatusNdsi[i], evm.AlphaIdsi[i]) + Math.Pow(evm.StatusVdsi[i], evm.AlphaIdsi[i]), 3);
                }
                else
                {
                    evm.StatusIdsi[i] = 0;
                }
                // For the first anchor, StatusIds keeps any larger preset value. The test that
                // follows is then false, so anchor 0 does not set MassgDuebelNrIs here.
                if (i == 0)
                {
                    evm.StatusIds = Math.Max(evm.StatusIds, evm.StatusIdsi[i]);
                }

                // The comparison is strict, so on a tie the earlier anchor stays the governing
                // one.
                if (evm.StatusIds < evm.StatusIdsi[i])
                {
                    evm.StatusIds = evm.StatusIdsi[i];
                    evm.MassgDuebelNrIs = i;
                }
            }

            if (!interaktMinMax)
            {
                evm.StatusIds = -1;
            }

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) // seismisch, always addition
            {
                // The governing tension ratio is the largest of cone, pull-out and splitting. The
                // governing shear ratio is the larger of edge failure and pry-out. Both are added
                // linearly.
                evm.StatusIdc = Math.Max(Math.Max(evm.StatusNdc, evm.StatusNdp), evm.StatusNdsp) + Math.Max(evm.StatusVdc, evm.StatusVdcp);
            }
            else
            {
                // The smaller of the 1.5-power sum and the linear sum divided by 1.2 is used. With
                // N 0.8 and V 0.6: 0.716 + 0.465 = 1.180, and 1.4 / 1.2 = 1.167, so StatusIdc =
                // 1.167.
                evm.StatusIdc1 = Math.Round(Math.Pow(Math.Max(Math.Max(evm.StatusNdc, evm.StatusNdp), evm.StatusNdsp), 1.5) + Math.Pow(Math.Max(evm.StatusVdc, evm.StatusVdcp), 1.5), 3);
                evm.StatusIdc2 = Math.Round((Math.Max(Math.Max(evm.StatusNdc, evm.StatusNdp), evm.StatusNdsp) + Math.Max(evm.StatusVdc, evm.StatusVdcp)) / 1.2, 3);

                evm.StatusIdc = Math.Min(evm.StatusIdc1, evm.StatusIdc2);
            }

            evm.StatusIdMax = Math.Max(evm.StatusIds, evm.StatusIdc);

            // Only raises StatusMax, keeping any larger utilisation set by earlier checks.
            evm.StatusMax = Math.Max(evm.StatusIdMax, evm.StatusMax);
        }

        /// <summary>
        /// Turns the design load FgEd into a utilisation against the redundancy limit and merges it
        /// into StatusMax.
        /// </summary>
        public static void statusGrenzwert_CMB(ref ErgebnisViewModel evm)
        {
            if (MainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit.Id == 0)
            {
                // The divisor depends on FgEd itself. FgEd 2.5 gives 2.5 / 3 = 0.833, while FgEd
                // 1.8 gives 1.8 / 2 = 0.9. Both fixed variants are also stored for display.
                if (evm.FgEd > 2)
                {
                    evm.StatusFgEd = evm.FgEd / 3;
                }
                else
                {
                    evm.StatusFgEd = evm.FgEd / 2;
                }
                evm.StatusFgEd_3kN = evm.FgEd / 3;
                evm.StatusFgEd_2kN = evm.FgEd / 2;
            }
            else
            {
                // Fedlim is copied from user input in getDetailWerte only for method Id 2 with
                // limit Id 1. A Fedlim of 0 makes the ratio infinite for positive FgEd, and
                // Math.Max then carries that into StatusMax.
                evm.StatusFgEd = evm.FgEd / evm.Fedlim;
            }
            evm.StatusMax = Math.Max(evm.StatusFgEd, evm.StatusMax);
        }

        public static void verschiebung(ref ErgebnisViewModel evm)
        {
        }
        /// <summary>
        /// Fills the factors that the status checks read. Arrays on the anchor are indexed by the
        /// selected temperature range. Several evm fields are set only in some branches, so in
        /// other cases they keep the values evm already had.
        /// </summary>
        public static void getDetailWerte(ref ErgebnisViewModel evm)
        {
            evm.GammaC = 1.5;
            evm.GammaMsfat = 1.35;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2) //explosion
            {
                // With Fck 20, the base of PsiC is 1. Any action Id above 0 also resets PsiC to 1
                // below.
                evm.Fck = 20;
            }
            else
            {
                evm.Fck = ivm.Fck;

            }

            double psiExponent = 0;
            // The cracked exponent applies only to cracked concrete (state Id 0) with an anchor
            // approved for cracked concrete. All other cases use the uncracked exponent.
            if (ivm.SelectedBetonZustand.Id == 0 && (mvm.SelectedAnchor.Property_crackedConcrete == true))
            {
                psiExponent = mvm.SelectedAnchor.Av_powPsiC_cr;
            }
            else
            {
                psiExponent = mvm.SelectedAnchor.Av_powPsiC_ucr;

            }

            // Example: Fck 30 with exponent 0.1 gives 1.5^0.1 ≈ 1.041.
            evm.PsiC = Math.Pow((evm.Fck / 20), psiExponent);

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id > 0) // fire, seismic
            {
                evm.PsiC = 1;
            }

            // The uncracked k-factor is used only for uncracked concrete (state Id 1) under static
            // action (Id 0).
            evm.K1 = mvm.SelectedAnchor.Av_kcrN;
            if (ivm.SelectedBetonZustand.Id == 1 && ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 0) // stat
            {
                evm.K1 = mvm.SelectedAnchor.Av_kucrN;
            }

            if (mvm.SelectedAnchor.Type_ChemicalAnchor)
            {
                // Seismic action uses the C1 or C2 bond strength for both the cracked and the
                // uncracked value.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) // seismic
                {
                    if (ivm.SelectedSeismLeistungskat.Id == 1) // PLK C1, evA42
                    {
                        evm.TauRkcr = mvm.SelectedAnchor.Av_tauRkC1[mvm.SelectedTempBereich];
                    }
                    else // PLK C2, evA43
                    {
                        evm.TauRkcr = mvm.SelectedAnchor.Av_tauRkC2[mvm.SelectedTempBereich];
                    }
                    evm.TauRkucr = evm.TauRkcr;
                }
                else
                {
                    // In uncracked concrete TauRkcr is not written, so it keeps its previous
                    // value.
                    if (ivm.SelectedBetonZustand.Id == 0)
                    {
                        evm.TauRkcr = mvm.SelectedAnchor.Av_tauRkcr[mvm.SelectedTempBereich];
                    }
                    evm.TauRkucr = mvm.SelectedAnchor.Av_tauRkucr[mvm.SelectedTempBereich];
                }


                evm.K3 = mvm.SelectedAnchor.Av_kucrN;
                // K3 takes the cracked factor for cracked concrete or seismic action, otherwise
                // the uncracked one.
                if (ivm.SelectedBetonZustand.Id == 0 || ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) //seismic, or cr
                {
                    evm.K3 = mvm.SelectedAnchor.Av_kcrN;
                }

                // PsiSus
                evm.PsiSus = Math.Min(1, Math.Max(mvm.SelectedAnchor.Av_psi0sus[mvm.SelectedTempBereich], mvm.SelectedAnchor.Av_psi0sus[mvm.SelectedTempBereich] + 1 - ivm.SelectedEinwirkungen.AlphaSus));
                // PsiSus is ψ0 + 1 − αsus, clamped to [ψ0, 1]. ScrNp is 7.3·d·√(PsiSus·τRk,ucr),
                // capped at 3·hef. Example: ψ0 0.6 and αsus 0.7 give PsiSus 0.9. With d 12 and τ
                // 10, √9 = 3 and 7.3·12·3 = 262.8, which is capped at 3·80 = 240, so CcrNp = 120.
                evm.ScrNp = Math.Min(7.3 * mvm.SelectedAnchor.Av_dA_Bohrloch * Math.Pow(evm.PsiSus * mvm.SelectedAnchor.Av_tauRkucr[mvm.SelectedTempBereich], 0.5), 3 * mvm.SelectedAnchor.SelectedHef);
                evm.CcrNp = 0.5 * evm.ScrNp;
            }

            if (mvm.SelectedAnchor.Property_fatigueBemI)
            {
                // The load-cycle class comes from the user's number of load cycles only for
                // anchors with the fatigue property. Otherwise the fixed ID 8 is used.
                evm.LastZyklus = LastzyklenUtils.getLastzyklenID(MainWindow.mainViewModel.InputViewModel.UserAnzahlLastwechsel);
            }
            else {
                evm.LastZyklus = 8;
            }

            // linear redundanz
            if (ivm.SelectedBemessungsverfahren.Id == 2 && ivm.SelectedRedundantLimit.Id == 1)
            {
                // Only the linear redundancy option of method Id 2 copies these inputs.
                evm.Fedlim = ivm.UserFedlimText;
                evm.Anzahl_n1 = ivm.UserAnzahln1Text;
            }

            //------ --- -- - zugkräfte -- --- ------//
            if (evm.ZugkraefteVorhanden)
            {
                // Counts anchors with positive tension or a positive tension amplitude. The count
                // is added onto the existing AnzZugduebel, so evm must start at 0 for the result
                // to be the anchor count.
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    if (mvm.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Nzd > 0 || mvm.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.DeltaNEd > 0)
                    {
                        evm.AnzZugduebel = evm.AnzZugduebel + 1;
                    }
                }

                // Seismic reduction factors: a group with more than one tension anchor gets the
                // lower concrete values, and steel always stays at 1.
                evm.AlphaEqNs = 1;
                if (evm.AnzZugduebel > 1)
                {
                    evm.AlphaEqNc = 0.75;
                    evm.AlphaEqNp = 0.85;
                    evm.AlphaEqNsp = 0.85;
                }
                else
                {
                    evm.AlphaEqNp = 1;
                    evm.AlphaEqNc = 0.85;
                    evm.AlphaEqNsp = 1;
                }

                // Example: a displacement of 3 against an anchor value of 4 gives a factor of
                // 0.75. A displacement of 6 is capped at 1. An anchor value of 0 or less gives no
                // reduction.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 && ivm.SelectedSeismLeistungskat.Id == 2) //only seismic PLK C2 + annex G
                {
                    if (ivm.SelectedSeismVerschiebung.Id == 1) // user input
                    {
                        evm.DeltaN = ivm.DeltaNText;
                    }
                    else
                    {
                        evm.DeltaN = mvm.SelectedAnchor.Av_deltaNeq;
                    }
                    if (mvm.SelectedAnchor.Av_deltaNeq > 0)
                    {
                        evm.RedFactDeltaNeq = Math.Min(1, evm.DeltaN / mvm.SelectedAnchor.Av_deltaNeq);
                    }
                    else
                    {
                        evm.RedFactDeltaNeq = 1;
                    }
                }
                else
                {
                    evm.RedFactDeltaNeq = 1;
                }
            }

            //------ --- -- - querkräfte -- --- ------//
            if (evm.QuerkraefteVorhanden)
            {
                // Any nonzero shear component counts, including negative ones, as does a positive
                // shear amplitude. This counter is also incremented onto its existing value.
                for (int i = 0; i < mvm.DuebelListe.Count; i++)
                {
                    if (mvm.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vxd != 0 || mvm.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.Vyd != 0 || mvm.DuebelListe.ElementAt(i).SelectedEinwirkungDuebel.DeltaVEd > 0)
                    {
                        evm.AnzQuerzugduebel++;
                    }
                }
                // K7 is 1 only for exactly one shear anchor. The anchor's k7 is used otherwise,
                // including when no anchor carries shear.
                if (evm.AnzQuerzugduebel == 1)
                {
                    evm.K7 = 1;
                }
                else
                {
                    evm.K7 = mvm.SelectedAnchor.Av_k7;
                }

                // Biegebeiwert alpha_h
                if (evm.CalcMethTyp == "Aplus" && evm.BoolCalcBiegung)
                {
                    // Bending coefficient αh = (min(hef, 6d) − A3·d/2) / (e + tfix/2 + min(hef,
                    // 6d)). Example: hef 80 and d 12 give 72. With A3 0.5 the numerator is 72 − 3
                    // = 69, and with e 10 and tfix 20 the denominator is 10 + 10 + 72 = 92, so αh
                    // ≈ 0.75.
                    evm.AlphaH = (Math.Min(mvm.SelectedAnchor.SelectedHef, 6 * mvm.SelectedAnchor.Av_dA_Bohrloch) - mvm.A3_wert * mvm.SelectedAnchor.Av_dA_Bohrloch / 2) /
                                (ivm.AbstandEText + ivm.DimtText / 2 + Math.Min(mvm.SelectedAnchor.SelectedHef, 6 * mvm.SelectedAnchor.Av_dA_Bohrloch));
                }
                else
                {
                    evm.AlphaH = 1;
                }

                // The gap flag that counts depends on whether the slotted-hole input is visible. A
                // filled gap gives 1, an unfilled one halves the factor.
                if ((MainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && MainWindow.mainViewModel.InputViewModel.GapFilled) ||
                    (MainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && MainWindow.mainViewModel.InputViewModel.GapLLfilled))
                {
                    evm.AlphaGap = 1;
                }
                else
                {
                    evm.AlphaGap = 0.5;
                }
                // A rebar on this plate type always gets the full factor, whatever the gap
                // setting.
                if (mvm.SelectedAnchor.Type_Rebar && ivm.SelectedAnkerPlatte.Id == 30000)
                {
                    evm.AlphaGap = 1;
                }

                // Seismic shear factors for a group versus a single shear anchor. The pry-out
                // concrete value is lower than the others in both cases.
                if (evm.AnzQuerzugduebel > 1)
                {
                    evm.AlphaEqVs = 0.85;
                    evm.AlphaEqVc = 0.85;
                    evm.AlphaEqVcpc = 0.75;
                    evm.AlphaEqVcpp = 0.85;
                }
                else
                {
                    evm.AlphaEqVs = 1;
                    evm.AlphaEqVc = 1;
                    evm.AlphaEqVcpc = 0.85;
                    evm.AlphaEqVcpp = 1;
                }

                // Same displacement reduction as for tension, using the shear displacement values.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 && ivm.SelectedSeismLeistungskat.Id == 2) //only seismic PLK C2 + annex G
                {
                    if (ivm.SelectedSeismVerschiebung.Id == 1) // user input
                    {
                        evm.DeltaV = ivm.DeltaVText;
                    }
                    else
                    {
                        evm.DeltaV = mvm.SelectedAnchor.Av_deltaVeq;
                    }
                    if (mvm.SelectedAnchor.Av_deltaVeq > 0)
                    {
                        evm.RedFactDeltaVeq = Math.Min(1, evm.DeltaV / mvm.SelectedAnchor.Av_deltaVeq);
                    }
                    else
                    {
                        evm.RedFactDeltaVeq = 1;
                    }
                }
                else
                {
                    evm.RedFactDeltaVeq = 1;
                }
            }
        }
        //------ --- -- - geometriegeneratoren -- --- ------//
        public static PathGeometry getPathFlaecheEinzel(string loadtype, Duebel checkedAnchor, double scrNStrich, double scrN, double smax, double cmax, bool factored)
        {
            // Builds the reduced projected area of checkedAnchor. It starts from a square of
            // half-side scrNStrich/2 around the anchor. For each loaded neighbour, the parts of
            // that square inside the neighbour's square and beyond the bisector between the two
            // anchors are cut away. The result is finally clipped to the checked edge distances.
            // The anchor's Z coordinate serves as the second plane axis.
            IOrderedEnumerable<Duebel> relevanteDuebel = null;
            double oben = checkedAnchor.MyPosition.Z - scrNStrich;
            double unten = checkedAnchor.MyPosition.Z + scrNStrich;
            double rechts = checkedAnchor.MyPosition.X + scrNStrich;
            double links = checkedAnchor.MyPosition.X - scrNStrich;

            int checkedDuebelNr = checkedAnchor.DuebelNummer;

            // Neighbours must lie strictly inside ±scrNStrich of the anchor and carry the load
            // matching loadtype. That load is the amplitude for action Id 3, otherwise the design
            // shear resultant or tension. Anchors at exactly the same position are excluded, and
            // the result is sorted by X, then Z.
            if (loadtype == "Q" || loadtype == "Qg")
            {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    relevanteDuebel = mvm.DuebelListe.Where(s => s.SelectedEinwirkungDuebel.DeltaVEd > 0 && s.MyPosition.Z < unten &&
                                                                    s.MyPosition.Z > oben && s.MyPosition.X < rechts && s.MyPosition.X > links &&
                                                                    !(s.MyPosition.X == checkedAnchor.MyPosition.X && s.MyPosition.Z == checkedAnchor.MyPosition.Z)).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }
                else
                {
                    relevanteDuebel = mvm.DuebelListe.Where(s => s.SelectedEinwirkungDuebel.Vresd > 0 && s.MyPosition.Z < unten &&
                                                                    s.MyPosition.Z > oben && s.MyPosition.X < rechts && s.MyPosition.X > links &&
                                                                    !(s.MyPosition.X == checkedAnchor.MyPosition.X && s.MyPosition.Z == checkedAnchor.MyPosition.Z)).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }
            }
            else
            {
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    relevanteDuebel = mvm.DuebelListe.Where(s => s.SelectedEinwirkungDuebel.DeltaNEd > 0 && s.MyPosition.Z < unten &&
                                                                    s.MyPosition.Z > oben && s.MyPosition.X < rechts && s.MyPosition.X > links &&
                                                                    !(s.MyPosition.X == checkedAnchor.MyPosition.X && s.MyPosition.Z == checkedAnchor.MyPosition.Z)).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }
                else
                {
                    relevanteDuebel = mvm.DuebelListe.Where(s => s.SelectedEinwirkungDuebel.Nzd > 0 && s.MyPosition.Z < unten &&
                                                                    s.MyPosition.Z > oben && s.MyPosition.X < rechts && s.MyPosition.X > links &&
                                                                    !(s.MyPosition.X == checkedAnchor.MyPosition.X && s.MyPosition.Z == checkedAnchor.MyPosition.Z)).OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }
            }

            int relDueCount = relevanteDuebel.Count();

            // The critical edge distance is half the critical spacing, so the starting square has
            // side scrNStrich.
            double rahmenCcr = scrNStrich / 2;
            double ccrR = 0;
            double ccl = 0;
            double ccu = 0;
            double ccd = 0;

            Point topLeft = new Point(checkedAnchor.MyPosition.X - rahmenCcr, checkedAnchor.MyPosition.Z - rahmenCcr);
            Point bottomRight = new Point(checkedAnchor.MyPosition.X + rahmenCcr, checkedAnchor.MyPosition.Z + rahmenCcr);
            RectangleGeometry ccrNRechteckGeo = new RectangleGeometry(new Rect(topLeft, bottomRight));

            //reduzierte ccr by neighbour anchors
            PathGeometry scrNPathGeo = new PathGeometry();
            scrNPathGeo.AddGeometry(ccrNRechteckGeo);

            PathGeometry ccrNPathGeo = new PathGeometry();
            ccrNPathGeo.AddGeometry(ccrNRechteckGeo);

            // relevanteDuebel is a deferred query, so each Count() and ElementAt() re-runs the
            // filter and sort over DuebelListe.
            if (relevanteDuebel.Count() > 0)
            {
                for (int i = 0; i < relevanteDuebel.Count(); i++)
                {
                    double scrN_eigen = 0;

                    // ccrn_eigen reduziert durch smax-cmax zusammen sind scr
                    if (factored)
                    {
                        double weinger50Cmax = cmax;
                        if (loadtype == "Z" || loadtype == "Q")
                        {
                            // For Z and Q loads, cmax is replaced by the neighbour's own edge
                            // distance from getMaxRandEinzel. That call builds an unfactored area,
                            // so the recursion goes only one level deep. A result of 0 leaves the
                            // neighbour's square unreduced.
                            weinger50Cmax = getMaxRandEinzel(loadtype, relevanteDuebel.ElementAt(i), scrN / 2);
                        }
                        double weinger50SigmaMaxOscr = 0;
                        if (weinger50Cmax > 0)
                        {
                            scrN_eigen = weinger50Cmax / (scrN / 2);
                            weinger50SigmaMaxOscr = smax / scrN;
                            scrN_eigen = Math.Max(scrN_eigen, weinger50SigmaMaxOscr);
                        }
                        else
                        {
                            scrN_eigen = 1;
                        }
                    }
                    else
                    {
                        scrN_eigen = 1;
                    }


                    // check malt ein quadrat mit kantenlänger scr
                    topLeft = new Point(relevanteDuebel.ElementAt(i).MyPosition.X - (scrN / 2) * scrN_eigen, relevanteDuebel.ElementAt(i).MyPosition.Z - (scrN / 2) * scrN_eigen);
                    bottomRight = new Point(relevanteDuebel.ElementAt(i).MyPosition.X + (scrN / 2) * scrN_eigen, relevanteDuebel.ElementAt(i).MyPosition.Z + (scrN / 2) * scrN_eigen);
                    RectangleGeometry scrRechteckGeo = new RectangleGeometry(new Rect(topLeft, bottomRight));
                    PathGeometry scrRechteckGeoPath = new PathGeometry();
                    scrRechteckGeoPath.AddGeometry(scrRechteckGeo);

                    // Vereinigen der Schnittmengen
                    PathGeometry union = new PathGeometry();
                    union = Geometry.Combine(scrNPathGeo, scrRechteckGeo, GeometryCombineMode.Intersect, null);


                    //richtige geometrie bauen zum Ermitteln ccr
                    //x, xmin, xmax, y, ymin, ymax
                    double minX = checkedAnchor.MyPosition.X - rahmenCcr;
                    double maxX = checkedAnchor.MyPosition.X + rahmenCcr;
                    double minY = checkedAnchor.MyPosition.Z - rahmenCcr;
                    double maxY = checkedAnchor.MyPosition.Z + rahmenCcr;

                    // For two sites, the Voronoi diagram's only edge is their perpendicular
                    // bisector, clipped to the checked anchor's square. v_edges[0] is taken as
                    // that line.
                    List<GraphEdge> v_edges = MakeVoronoiGraph(new List<Duebel> { checkedAnchor, relevanteDuebel.ElementAt(i) }, minX, maxX, minY, maxY);

                    Point point1 = new Point(v_edges[0].x1, v_edges[0].y1);
                    Point point2 = new Point(v_edges[0].x2, v_edges[0].y2);

                    // The polygon covers the part of the square on the checked anchor's side of
                    // the bisector.
                    List<Point> figure = getFigure(checkedAnchor, point1, point2, rahmenCcr);

                    PathGeometry ausgeschlInverse = new PathGeometry();
                    if (figure.Count() > 0)
                    {
                        PathGeometry pathGeoWaage = new PathGeometry();

                        PathFigure figureWaage = new PathFigure();
                        figureWaage.StartPoint = figure.First();
                        PolyLineSegment lineSegmentWaage = new PolyLineSegment();
                        for (int iW = 1; iW < figure.Count(); iW++)
                        {
                            lineSegmentWaage.Points.Add(figure[iW]);
                        }
                        figureWaage.Segments.Add(lineSegmentWaage);

                        pathGeoWaage.Figures.Add(figureWaage);

                        // What is kept is the square outside the neighbour's square, plus the
                        // anchor's own half. Overlap beyond the bisector is therefore lost.
                        ausgeschlInverse = Geometry.Combine(scrNPathGeo, scrRechteckGeoPath, GeometryCombineMode.Exclude, null);
                        ausgeschlInverse = Geometry.Combine(ausgeschlInverse, pathGeoWaage, GeometryCombineMode.Union, null);
                    }
                    else
                    {
                        ausgeschlInverse = scrNPathGeo;
                    }

                    // The intersections accumulate, so every neighbour can only shrink the area
                    // further. The absolute tolerance keeps tiny slivers from the combine
                    // operations out.
                    ccrNPathGeo = Geometry.Combine(ccrNPathGeo, ausgeschlInverse, GeometryCombineMode.Intersect, null, 0.000001, ToleranceType.Absolute);
                }
            }

            // Only checked edges clip the area. An edge closer than rahmenCcr replaces the
            // half-side on that side.
            if (ivm.RandLinksChecked)
            {
                ccl = Math.Min(checkedAnchor.RandLinks, rahmenCcr);
            }
            else { ccl = rahmenCcr; }
            if (ivm.RandRechtsChecked)
            {
                ccrR = Math.Min(checkedAnchor.RandRechts, rahmenCcr);
            }
            else { ccrR = rahmenCcr; }
            if (ivm.RandObenChecked)
            {
                ccu = Math.Min(checkedAnchor.RandOben, rahmenCcr);
            }
            else { ccu = rahmenCcr; }
            if (ivm.RandUntenChecked)
            {
                ccd = Math.Min(checkedAnchor.RandUnten, rahmenCcr);
            }
            else { ccd = rahmenCcr; }

            topLeft = new Point(checkedAnchor.MyPosition.X - ccl, checkedAnchor.MyPosition.Z - ccu);
            bottomRight = new Point(checkedAnchor.MyPosition.X + ccrR, checkedAnchor.MyPosition.Z + ccd);
            RectangleGeometry scrNRechteckGeo = new RectangleGeometry(new Rect(topLeft, bottomRight));
            PathGeometry scrNRechteckGeoPath = new PathGeometry();
            scrNRechteckGeoPath.AddGeometry(scrNRechteckGeo);

            PathGeometry ccrN = Geometry.Combine(scrNRechteckGeoPath, ccrNPathGeo, GeometryCombineMode.Intersect, null);
            double ccrNArea = ccrN.GetArea();
            return ccrN;
        }

        /// <summary>
        /// Returns the corners of the square of half-side ccrN around the anchor that are not
        /// separated from it by line BC, together with B and C. The points are ordered by angle
        /// around their centroid, so they form a polygon usable as a path figure.
        /// </summary>
        public static List<Point> getFigure(Duebel checkedAnchor, Point B, Point C, double ccrN)
        {
            List<Point> intersectionPointsX = new List<Point>();
            List<Point> recPoints = new List<Point>();
            recPoints.Add(new Point(checkedAnchor.MyPosition.X - ccrN, checkedAnchor.MyPosition.Z - ccrN));
            recPoints.Add(new Point(checkedAnchor.MyPosition.X + ccrN, checkedAnchor.MyPosition.Z - ccrN));
            recPoints.Add(new Point(checkedAnchor.MyPosition.X + ccrN, checkedAnchor.MyPosition.Z + ccrN));
            recPoints.Add(new Point(checkedAnchor.MyPosition.X - ccrN, checkedAnchor.MyPosition.Z + ccrN));
            Point C3 = new Point(checkedAnchor.MyPosition.X, checkedAnchor.MyPosition.Z);

            // B and C are swapped so that B is left of C. Schnittpunktkontrolle expects each
            // segment's first point to have the smaller X.
            if (Math.Round(B.X,4) > Math.Round(C.X,4))
            {
                Point temp = C;
                C = B;
                B = temp;
            }
            for (int i = 0; i < recPoints.Count; i++)
            {
                // The corner and the centre are passed so that the left point comes first. A
                // corner whose segment to the centre crosses BC lies on the far side and is
                // dropped.
                if (C3.X > recPoints[i].X) // rechts von C1, Schnittpunkte mit B C
                {
                    if (!Schnittpunktkontrolle(B, C, recPoints[i], C3))
                    {
                        intersectionPointsX.Add(new Point(recPoints[i].X, recPoints[i].Y));
                    }
                }
                else // linke Hälfte
                {
                    if (!Schnittpunktkontrolle(B, C, C3, recPoints[i]))
                    {
                        intersectionPointsX.Add(new Point(recPoints[i].X, recPoints[i].Y));
                    }
                }
            }

            intersectionPointsX.Add(new Point(B.X, B.Y));
            intersectionPointsX.Add(new Point(C.X, C.Y));
            if (intersectionPointsX.Count() > 0)
            {
                Point avgPoint = new Point(intersectionPointsX.Average(t => t.X), intersectionPointsX.Average(t => t.Y));
                // Sorting by descending atan2 around the mean point orders the vertices by angle.
                // This gives a proper outline for the convex point sets built here.
                intersectionPointsX = intersectionPointsX.OrderByDescending(x => Math.Atan2(x.X - avgPoint.X, x.Y - avgPoint.Y)).ToList();
            }
            return intersectionPointsX;
        }

        /// <summary>
        /// Tests whether line BC and line DE meet at an x inside [B.X, C.X] and [D.X, E.X). Only x
        /// is checked, and B.X ≤ C.X and D.X &lt; E.X are expected. Example: B(0,0), C(10,10),
        /// D(0,10), E(10,0) give slopes 1 and −1 and xS = 10 / 2 = 5, so the result is true.
        /// </summary>
        public static bool Schnittpunktkontrolle(Point B, Point C, Point D, Point E)
        {
            //m und b ermitteln von zwei Geraden
            double mGerade1 = 0;
            double mGerade2 = 0;

            double denominator = C.X - B.X;
            if (!denominator.Equals(0))
            {
                mGerade1 = (C.Y - B.Y) / (C.X - B.X);
            }
            else
            {
                // A vertical line gets slope NaN. Two vertical lines give NaN == NaN as false and
                // reach the else branch, where the empty range [D.X, E.X) returns false.
                mGerade1 = double.NaN;
            }

            denominator = E.X - D.X;
            if (!denominator.Equals(0))
            {
                mGerade2 = (E.Y - D.Y) / (E.X - D.X);
            }
            else
            {
                mGerade2 = double.NaN;
            }

            // Equal finite slopes mean parallel lines, which are treated as not intersecting.
            if (mGerade1 == mGerade2)
            {
                return false; // keine Schnittmenge
            }
            else
            {
                double bGerade1 = B.Y - B.X * mGerade1;
                double bGerade2 = D.Y - D.X * mGerade2;

                double xS = 0;
                // double.Equals treats NaN as equal to NaN, unlike ==. A vertical line therefore
                // takes its own x as the intersection.
                if (mGerade1.Equals(double.NaN))
                {
                    xS = C.X;
                }
                else if (mGerade2.Equals(double.NaN))
                {
                    xS = E.X;
                }
                else
                {
                    xS = (bGerade2 - bGerade1) / (mGerade1 - mGerade2);
                }


                if ((xS >= B.X && xS <= C.X) && (xS >= D.X && xS < E.X))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the anchor's unfactored area with spacing 2·ccr and measures the distance from
        /// the anchor to each polyline edge of its outline. If at least three edges lie closer than
        /// ccr, the largest of those distances is returned, otherwise 0. Example: ccr 100 with
        /// distances 40, 60, 150 and 80 gives three below 100, so the result is 80.
        /// </summary>
        public static double getMaxRandEinzel(string loadtype, Duebel duebel, double ccr)
        {
            double maxRand = 0;
            PathGeometry Mitgeoflaechen = new PathGeometry();
            PathGeometry ccrNPath = getPathFlaecheEinzel(loadtype, duebel, ccr * 2, ccr * 2, 0, 0, false);

            List<double> rand = new List<double>();
            int duebelNr = duebel.DuebelNummer;

            foreach (PathFigure figure in ccrNPath.Figures)
            {
                foreach (PathSegment segment in figure.Segments)
                {
                    if (segment is PolyLineSegment poly)
                    {
                        // Index −1 starts the edge at the figure's StartPoint. The last point's
                        // edge closes back to StartPoint, so every side of the outline is measured
                        // once. Points are rounded to 3 decimals.
                        for (int i = -1; i < poly.Points.Count(); i++)
                        {
                            Point startpoint = i < 0 ? new Point(Math.Round(figure.StartPoint.X, 3), Math.Round(figure.StartPoint.Y, 3)) : new Point(Math.Round(poly.Points[i].X, 3), Math.Round(poly.Points[i].Y, 3));
                            Point endpoint = new Point(Math.Round(figure.StartPoint.X, 3), Math.Round(figure.StartPoint.Y, 3));
                            // erstelle Gerade startpoint-Endpoint
                            if (i < poly.Points.Count() - 1)
                            {
                                endpoint = new Point(Math.Round(poly.Points[i + 1].X, 3), Math.Round(poly.Points[i + 1].Y, 3));
                            }

                            // Zero-length edges are skipped, since distPunktGerade would divide by
                            // zero on them.
                            if (!startpoint.Equals(endpoint))
                            {
                                rand.Add(Math.Round(distPunktGerade(startpoint, endpoint, new Point2D(duebel.MyPosition.X, duebel.MyPosition.Z)), 3));
                            }
                        }
                    }
                }
            }

            //brauche drei mindestens
            int countDist = 0;
            for (int i = 0; i < rand.Count(); i++)
            {
                // Only edges closer than ccr count. A distance of exactly ccr is ignored, and only
                // PolyLineSegment segments contribute.
                if (rand[i] < ccr)
                {
                    maxRand = Math.Max(maxRand, rand[i]);
                    countDist= countDist +1;
                }
            }
            if (countDist < 3)
            {
                maxRand = 0;
            }

            return maxRand;
        }

        /// <summary>
        /// Returns true when the two points share an X or a Y value, meaning the line through them
        /// is axis-parallel. Identical points also return true.
        /// </summary>
        private static bool GeradeParallelzuKoordinatensystem(Point geradeA, Point geradeB)
        {
            bool parallel = false;
            if (geradeA.X.Equals(geradeB.X))
            {
                parallel = true;
            }
            if (geradeA.Y.Equals(geradeB.Y))
            {
                parallel = true;
            }
            return parallel;
        }

        /// <summary>
        /// Uses the 2D cross product as the z component: |AB × AQ| / |AB|. Example: A(0,0),
        /// B(10,0), Q(3,4) give 10·4 − 0·3 = 40, and 40 / 10 = 4. A and B must differ.
        /// </summary>
        private static double distPunktGerade(Point geradeA, Point geradeB, Point2D punktQ)
        {
            Point3D RichtungsvektorA = new Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, 0);
            Point3D RichtungsvektorB = new Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, 0);
            Point3D crossproduct = new Point3D(RichtungsvektorA.Y * RichtungsvektorB.Z - RichtungsvektorA.Z * RichtungsvektorB.Y,
                                               RichtungsvektorA.Z * RichtungsvektorB.X - RichtungsvektorA.X * RichtungsvektorB.Z,
                                               RichtungsvektorA.X * RichtungsvektorB.Y - RichtungsvektorA.Y * RichtungsvektorB.X);
            double betragA = Math.Sqrt(Math.Pow(RichtungsvektorA.X, 2) + Math.Pow(RichtungsvektorA.Y, 2) + Math.Pow(RichtungsvektorA.Z, 2));
            double distPA = Math.Sqrt(Math.Pow(crossproduct.X, 2) + Math.Pow(crossproduct.Y, 2) + Math.Pow(crossproduct.Z, 2)) / betragA;
            return distPA;
        }
        /// <summary>
        /// Takes, per side, the smallest edge distance over the group, using only checked edges. If
        /// at least three sides are at or below ccr, the largest of them is returned, otherwise 0.
        /// Example: ccr 100 with left 50, right 80, top 120 and bottom 90 counts three sides, so
        /// the result is 90.
        /// </summary>
        public static double getMaxRand(List<Duebel> betonGruppe, double ccr)
        {
            double maxRand = 0;
            // Starting above ccr means an unchecked side can never pass the ≤ ccr test below.
            double minCcrLeft = ccr + 1;
            double minCcrRight = ccr + 1;
            double minCcrUpper = ccr + 1;
            double minCcrLower = ccr + 1;

            for (int i = 0; i < betonGruppe.Count; i++)
            {
                if (ivm.RandLinksChecked)
                {
                    minCcrLeft = Math.Min(minCcrLeft, betonGruppe.ElementAt(i).RandLinks);
                }
                if (ivm.RandRechtsChecked)
                {
                    minCcrRight = Math.Min(minCcrRight, betonGruppe.ElementAt(i).RandRechts);
                }
                if (ivm.RandObenChecked)
                {
                    minCcrUpper = Math.Min(minCcrUpper, betonGruppe.ElementAt(i).RandOben);
                }
                if (ivm.RandUntenChecked)
                {
                    minCcrLower = Math.Min(minCcrLower, betonGruppe.ElementAt(i).RandUnten);
                }
            }

            int countDist = 0;
            if (minCcrLeft <= ccr)
            {
                maxRand = Math.Max(maxRand, minCcrLeft);
                countDist = countDist + 1;
            }
            if (minCcrRight <= ccr)
            {
                maxRand = Math.Max(maxRand, minCcrRight);
                countDist = countDist + 1;
            }
            if (minCcrUpper <= ccr)
            {
                maxRand = Math.Max(maxRand, minCcrUpper);
                countDist = countDist + 1;
            }
            if (minCcrLower <= ccr)
            {
                maxRand = Math.Max(maxRand, minCcrLower);
                countDist = countDist + 1;
            }
            if (countDist < 3)
            {
                maxRand = 0;
            }
            return maxRand;

        }
        //https://codereview.stackexchange.com/questions/108677/voronoi-diagram-algorithm

        public static List<GraphEdge> MakeVoronoiGraph(List<Duebel> dubGroup, double minX, double maxX, double minY, double maxY)
        {
            // The anchors' X and Z become the site coordinates. The returned edges are clipped to
            // the given box.
            Voronoi v = new Voronoi(0.1);
            double[] xValues = new double[dubGroup.Count];
            double[] yValues = new double[dubGroup.Count];
            for (int i = 0; i < dubGroup.Count; i++)
            {
                xValues[i] = dubGroup[i].MyPosition.X;
                yValues[i] = dubGroup[i].MyPosition.Z;
            }

            return v.generateVoronoi(xValues, yValues, minX, maxX, minY, maxY);
        }

        /// <summary>
        /// Only anchors with positive tension, or a positive shear resultant when typ is "V",
        /// contribute. Positive infinity is returned when no anchor qualifies or no edge is
        /// checked.
        /// </summary>
        public static double getMinRand(List<Duebel> betonGruppe, string typ = "")
        {
            double minCcr = double.PositiveInfinity;
            for (int i = 0; i < betonGruppe.Count; i++)
            {
                double stat = betonGruppe.ElementAt(i).SelectedEinwirkungDuebel.Nzd;
                if(typ == "V")
                {
                    stat = betonGruppe.ElementAt(i).SelectedEinwirkungDuebel.Vresd;
                }
                
                if (stat > 0)
                {
                    if (ivm.RandLinksChecked)
                    {
                        minCcr = Math.Min(minCcr, betonGruppe.ElementAt(i).RandLinks);
                    }
                    if (ivm.RandRechtsChecked)
                    {
                        minCcr = Math.Min(minCcr, betonGruppe.ElementAt(i).RandRechts);
                    }
                    if (ivm.RandObenChecked)
                    {
                        minCcr = Math.Min(minCcr, betonGruppe.ElementAt(i).RandOben);
                    }
                    if (ivm.RandUntenChecked)
                    {
                        minCcr = Math.Min(minCcr, betonGruppe.ElementAt(i).RandUnten);
                    }
                }
            }
            return minCcr; // für große randabstände

        }
        /// <summary>
        /// Returns the largest single-axis spacing, in X or Z, between any two anchors that is
        /// strictly below grenze. Example: grenze 300 with X at 0, 100 and 400 on one row gives
        /// 100, 400 and 300, so smax is 100. A single anchor gives 0.
        /// </summary>
        public static double get_sMax(List<Duebel> betongruppe, double grenze)
        {
            double smax = 0;
            if (betongruppe.Count() > 1)
            {
                for (int i = 0; i < betongruppe.Count(); i++)
                {
                    for (int j = 0; j < betongruppe.Count(); j++)
                    {
                        if (i != j)
                        {
                            double sz = Math.Abs(betongruppe[i].MyPosition.Z - betongruppe[j].MyPosition.Z);

                            if (sz < grenze)
                            {
                                smax = Math.Max(smax, sz);
                            }
                            double sx = Math.Abs(betongruppe[i].MyPosition.X - betongruppe[j].MyPosition.X);
                            if (sx < grenze)
                            {
                                smax = Math.Max(smax, sx);
                            }
                        }
                    }
                }

                // A group where no spacing is positive and below grenze falls back to grenze
                // itself.
                if (smax.Equals(0))
                {
                    smax = grenze;
                }
            }
            return smax;
        }

        /// <summary>
        /// Smallest distance to any checked edge for this anchor, with no load filter. It is
        /// positive infinity when no edge is checked.
        /// </summary>
        public static double getMinRandEinzelduebel(Duebel duebel)
        {
            double minCcr = double.PositiveInfinity;
            if (ivm.RandLinksChecked)
            {
                minCcr = Math.Min(minCcr, duebel.RandLinks);
            }
            if (ivm.RandRechtsChecked)
            {
                minCcr = Math.Min(minCcr, duebel.RandRechts);
            }
            if (ivm.RandObenChecked)
            {
                minCcr = Math.Min(minCcr, duebel.RandOben);
            }
            if (ivm.RandUntenChecked)
            {
                minCcr = Math.Min(minCcr, duebel.RandUnten);
            }
            return minCcr;

        }

        /// <summary>
        /// Averages the gaps between consecutive anchors within each column (same X) and each row
        /// (same Z). Example: a 2×2 grid at X 0 and 100 and Z 0 and 150 gives 150, 150, 100 and
        /// 100, so the mean is 125.
        /// </summary>
        public static double get_sMittel_std(List<Duebel> betongruppe)
        {
            int countdistz = 0;
            double sBar = 0;

            // Grouping uses exact double equality, so slightly offset anchors form separate
            // columns. Within a group, the gaps follow the list order of betongruppe, not sorted
            // coordinates.
            IOrderedEnumerable<IGrouping<double, Duebel>> Top = (from g in betongruppe
                                                                 group g by g.MyPosition.X into grp
                                                                 orderby grp.Key
                                                                 select grp);

            // erst Z prüfen, die Spalten
            double sMittelZ = 0;
            foreach (IGrouping<double, Duebel> og in Top)
            {
                for (int i = 0; i < og.Count() - 1; i++)
                {
                    double sz = Math.Abs(og.ElementAt(i + 1).MyPosition.Z - og.ElementAt(i).MyPosition.Z);
                    countdistz++;
                    sBar = sBar + sz;
                }
            }

            // dann X prüfen, die Zeilen
            foreach (IGrouping<double, Duebel> og in from g in betongruppe
                                                     group g by g.MyPosition.Z into grp
                                                     orderby grp.Key descending
                                                     select grp)
            {
                for (int i = 0; i < og.Count() - 1; i++)
                {
                    double sx = Math.Abs(og.ElementAt(i + 1).MyPosition.X - og.ElementAt(i).MyPosition.X);
                    countdistz++;
                    sBar = sBar + sx;
                }
            }

            double erg = 0;
            // With no column or row pairs, for instance a single anchor or no shared coordinates,
            // the result is 0.
            if (countdistz > 0)
            {
                erg = sBar / countdistz;
            }

            return erg;
        }

        //https://stackoverflow.com/questions/55232173/how-to-sort-points-clockwise-or-counterclockwise
        public static double get_sMittel(List<Duebel> betongruppe, double scr)
        {
            // Orders the anchors by angle around their centroid and averages the perimeter edge
            // lengths of the resulting ring, each capped at scr. Point.Y holds Z here. Example:
            // four anchors on a square of side 100 give 100, or 80 with scr 80. An empty list
            // makes Average throw.
            Point avgPoint = new Point(betongruppe.Average(t => t.MyPosition.X), betongruppe.Average(t => t.MyPosition.Z));
            betongruppe = betongruppe.OrderByDescending(x => Math.Atan2(x.MyPosition.X - avgPoint.X, x.MyPosition.Z - avgPoint.Y)).ToList();

            double sBar = 0;
            int countdistz = 0;

            for (int i = 0; i < betongruppe.Count() - 1; i++)
            {
                double sz = Math.Min(scr, (Math.Sqrt(Math.Pow(betongruppe[i].MyPosition.X - betongruppe[i + 1].MyPosition.X, 2) + Math.Pow(betongruppe[i].MyPosition.Z - betongruppe[i + 1].MyPosition.Z, 2))));
                sBar = sBar + sz;
                countdistz++;
            }

            // The closing edge from last to first completes the ring, so the divisor equals the
            // anchor count. With two anchors, their distance is counted twice and the mean equals
            // it. With one anchor, the result is 0.
            sBar = sBar + Math.Min(scr, (Math.Sqrt(Math.Pow(betongruppe.First().MyPosition.X - betongruppe.Last().MyPosition.X, 2) + Math.Pow(betongruppe.First().MyPosition.Z - betongruppe.Last().MyPosition.Z, 2))));
            countdistz++;


            double sMittel = 0;
            if (countdistz > 0)
            {
                sMittel = sBar / countdistz;
            }

            return sMittel;
        }
    }
}
