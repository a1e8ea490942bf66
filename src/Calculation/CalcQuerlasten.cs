/*
 * Computes utilisation ratios for shear-related checks of an anchor group and writes them into an
 * ErgebnisViewModel passed by ref: steel resistance, a fatigue variant, steel with lever arm and
 * reduced moment capacity, and pryout via concrete breakout and pull-out. Every method reads
 * static shared state (ivm, mvm, MainWindow.mainViewModel) and per-anchor loads from DuebelListe.
 * Results feed evm.StatusVdMax and evm.StatusMax through Math.Max, so running several checks only
 * ever raises those maxima. statusPryout runs massgebenderBetonausbruch and
 * massgebendesHerausziehen in factored and unfactored variants, then takes the lower ratio within
 * each mode and the higher ratio across modes.
 */
using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace AnchorDesign.Calculation
{
  public abstract partial class CalcQuerlasten
  {
    /// <summary>
    /// Selects V0Rks and GammaMsV from the selected anchor by action Id, scales V0Rks into VRks,
    /// and divides by GammaMsV to get VRds. Factors such as K7, AlphaH and MaxQuerlast must already
    /// be on evm. An Id other than 0, 1 or 2 leaves V0Rks, VRks and GammaMsV at their previous
    /// values.
    /// </summary>
    public static void statusStahlQuerzug(ref ErgebnisViewModel evm)
    {
      int id1 = CalcQuerlasten.ivm.SelectedEinwirkungen.SelectedEinwirkung.Id;
      switch (id1)
      {
        case 0:
          evm.V0Rks = CalcQuerlasten.mvm.SelectedAnchor.Av_V0Rks;
          evm.VRks = evm.V0Rks * evm.K7 * evm.AlphaH;
          evm.GammaMsV = CalcQuerlasten.mvm.SelectedAnchor.Av_gammaMsV;
          break;
        case 1:
          switch (CalcQuerlasten.ivm.SelectedSeismLeistungskat.Id)
          {
            case 1:
              evm.V0Rks = CalcQuerlasten.mvm.SelectedAnchor.Av_VRks_eq1;
              evm.GammaMsV = CalcQuerlasten.mvm.SelectedAnchor.Av_gammaMsV_eq1;
              break;
            case 2:
              evm.V0Rks = CalcQuerlasten.mvm.SelectedAnchor.Av_VRks_eq2;
              evm.GammaMsV = CalcQuerlasten.mvm.SelectedAnchor.Av_gammaMsV_eq2;
              break;
          }
          // K7 is not applied in this branch. Example: V0Rks 20, AlphaH 1, AlphaEqVs 0.85,
          // AlphaGap 0.5 and RedFactDeltaVeq 1 give VRks 8.5.
          evm.VRks = evm.V0Rks * evm.AlphaH * evm.AlphaEqVs * evm.AlphaGap * evm.RedFactDeltaVeq;
          break;
        case 2:
          evm.GammaMsV = 1.0;
          // The table is indexed by Fws Id minus one, so Fws Ids are expected to start at 1. For
          // example, Id 3 reads element 2.
          evm.V0Rks = CalcQuerlasten.mvm.SelectedAnchor.Av_VRksfi[CalcQuerlasten.ivm.SelectedFws.Id - 1];
          evm.VRks = evm.V0Rks * evm.AlphaH;
          break;
      }
      // Example: VRks 20 and GammaMsV 1.25 give VRds 16. A MaxQuerlast of 8 then gives StatusVds
      // 0.5, rounded to four decimals.
      evm.VRds = evm.VRks / evm.GammaMsV;
      evm.StatusVds = Math.Round(evm.MaxQuerlast / evm.VRds, 4);
      // The reduced minimum fixture thickness is considered only when the anchor defines a
      // positive Av_tfixminred and the entered DimtText is below Av_tfixmin.
      if (MainWindow.mainViewModel.SelectedAnchor.Av_tfixminred > 0.0 && CalcQuerlasten.ivm.DimtText < MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin)
      {
        // This interpolates linearly between tfixminred and tfixmin by StatusVds, clamps to that
        // range and rounds up. Example: 5 and 10 with StatusVds 0.5 give 7.5, which becomes 8. Any
        // status of 1 or more gives 10.
        if (CalcQuerlasten.ivm.SelectedAnchorType.AnkerID == 63000)
          evm.TfixminRed = Math.Ceiling(Math.Max(MainWindow.mainViewModel.SelectedAnchor.Av_tfixminred, Math.Min(MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin, MainWindow.mainViewModel.SelectedAnchor.Av_tfixminred + evm.StatusVds * (MainWindow.mainViewModel.SelectedAnchor.Av_tfixmin - MainWindow.mainViewModel.SelectedAnchor.Av_tfixminred))));
        // For any other AnkerID, TfixminRed keeps its previous value.
        if (CalcQuerlasten.ivm.SelectedAnchorType.AnkerID == 41000 || CalcQuerlasten.ivm.SelectedAnchorType.AnkerID == 42000 || CalcQuerlasten.ivm.SelectedAnchorType.AnkerID == 43000)
          evm.TfixminRed = MainWindow.mainViewModel.SelectedAnchor.Av_tfixminred;
      }
      evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVds);
      evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
      // VEdi and StatusVdsi need at least DuebelListe.Count slots. The per-anchor ratio uses the
      // absolute Vresd, so the sign of the shear is ignored.
      for (int index = 0; index < CalcQuerlasten.mvm.DuebelListe.Count; ++index)
      {
        evm.VEdi[index] = CalcQuerlasten.mvm.DuebelListe.ElementAt<Duebel>(index).SelectedEinwirkungDuebel.Vresd;
        evm.StatusVdsi[index] = Math.Round(Math.Abs(evm.VEdi[index]) / evm.VRds, 4);
      }
    }

    /// <summary>
    /// Fatigue variant of the steel shear check. It builds a resistance curve from VRds, VRds0n and
    /// DVfix and checks each anchor's load range DeltaVEd against the curve value at that anchor's
    /// VElod.
    /// </summary>
    public static void statusStahlQuerzugDyna(ref ErgebnisViewModel evm)
    {
      // PsiFV from the anchor applies only when more than one anchor carries shear. A single
      // anchor uses 1.0.
      if (evm.AnzQuerzugduebel > 1)
        evm.PsiFV = CalcQuerlasten.mvm.SelectedAnchor.Av_psiFV;
      else
        evm.PsiFV = 1.0;
      evm.GammaMsV = CalcQuerlasten.mvm.SelectedAnchor.Av_gammaMsV;
      // The partial factor is interpolated between GammaMsfat and GammaMsV, according to where
      // Av_dVRks0n at LastZyklus lies between element 8 and V0Rks. Example: 10, 30 and value 20
      // sit halfway, so factors 1.35 and 1.25 give 1.30.
      if (CalcQuerlasten.mvm.SelectedAnchor.Property_fatigueBemI)
        evm.GammaMsVfatn = evm.GammaMsfat + (evm.GammaMsV - evm.GammaMsfat) * (CalcQuerlasten.mvm.SelectedAnchor.Av_dVRks0n[evm.LastZyklus] - CalcQuerlasten.mvm.SelectedAnchor.Av_dVRks0n[8]) / (CalcQuerlasten.mvm.SelectedAnchor.Av_V0Rks - CalcQuerlasten.mvm.SelectedAnchor.Av_dVRks0n[8]);
      else
        evm.GammaMsVfatn = evm.GammaMsfat;
      evm.VRds = CalcQuerlasten.mvm.SelectedAnchor.Av_V0Rks / evm.GammaMsV;
      evm.VRds0n = CalcQuerlasten.mvm.SelectedAnchor.Av_dVRks0n[evm.LastZyklus] / evm.GammaMsVfatn;
      evm.DVfix = 0.9 * CalcQuerlasten.mvm.SelectedAnchor.Av_dVRks0n[8] / evm.GammaMsfat;
      // DDelta, DBeta, DRadius and XNull define the circular arc used for alternating loads. With
      // XNull = R·sin(DDelta), the arc at zero mean load evaluates to R·(cos δ − sin δ) = VRds0n,
      // which matches the pulsating branch at zero.
      evm.DDelta = Math.Atan((evm.VRds - evm.VRds0n) / (evm.VRds - evm.DVfix));
      evm.DBeta = Math.PI / 4.0 - evm.DDelta;
      evm.DRadius = Math.Sqrt(0.5) * evm.VRds0n / Math.Sin(evm.DBeta);
      evm.XNull = evm.DRadius * Math.Sin(evm.DDelta);
      // A value of -1 marks the check as not applicable, and the maxima stay unchanged.
      if (!evm.QuerkraefteVorhanden)
      {
        evm.StatusVds = -1.0;
      }
      else
      {
        for (int index = 0; index < CalcQuerlasten.mvm.DuebelListe.Count; ++index)
        {
          // Loads come from the anchor's action looked up by SelectedEinwirkungen.Id, not by
          // SelectedEinwirkung.Id as in the other methods.
          evm.VElodi[index] = CalcQuerlasten.mvm.DuebelListe.ElementAt<Duebel>(index).GetEinwirkungDuebelByID(CalcQuerlasten.ivm.SelectedEinwirkungen.Id).VElod;
          if (evm.VElodi[index] < 0.0)
          {
            // LoadType is overwritten for each anchor, so after the loop it reflects the last
            // anchor in the list.
            evm.LoadType = "alternating";
            evm.VRdsEn[index] = Math.Sqrt(Math.Pow(evm.DRadius, 2.0) - Math.Pow(evm.VElodi[index] - evm.XNull, 2.0)) - evm.XNull - evm.VElodi[index];
          }
          else
          {
            evm.LoadType = "pulsating";
            // The pulsating resistance falls linearly from VRds0n at zero load to 0 at VRds.
            // Example: VRds0n 10, VRds 40 and VElodi 20 give 5.
            evm.VRdsEn[index] = evm.VRds0n * (1.0 - evm.VElodi[index] / evm.VRds);
          }
          evm.DVEdi[index] = CalcQuerlasten.mvm.DuebelListe.ElementAt<Duebel>(index).GetEinwirkungDuebelByID(CalcQuerlasten.ivm.SelectedEinwirkungen.Id).DeltaVEd;
          // A negative load range counts as zero, so that anchor's ratio is 0.
          evm.StatusVdsi[index] = Math.Round(Math.Max(0.0, evm.DVEdi[index]) / (evm.PsiFV * evm.VRdsEn[index]), 4);
          // The comparison starts from whatever StatusVds held on entry. Because the test is
          // strict, the first anchor wins on a tie.
          if (evm.StatusVds < evm.StatusVdsi[index])
          {
            evm.StatusVds = evm.StatusVdsi[index];
            evm.MaxQuerlast = evm.DVEdi[index];
            evm.MassgQuerZugNr = index;
          }
        }
        evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVds);
        evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
      }
    }

    /// <summary>
    /// Steel shear check with lever arm. It reduces the characteristic moment for each anchor by
    /// its tension utilisation, converts the moment into a shear resistance via Hebelarm, and
    /// tracks the governing anchor. For CalcMethTyp "B" it requires MassgBetonausbruchGesamt to be
    /// set already. Action Id 1 keeps the previous M0Rks and GammaMsM.
    /// </summary>
    public static void statusStahlQuerzugHebelarm(ref ErgebnisViewModel evm)
    {
      int id = CalcQuerlasten.ivm.SelectedEinwirkungen.SelectedEinwirkung.Id;
      switch (id)
      {
        case 0:
          evm.M0Rks = CalcQuerlasten.mvm.SelectedAnchor.Av_M0Rks;
          evm.GammaMsM = CalcQuerlasten.mvm.SelectedAnchor.Av_gammaMsM;
          break;
        case 2:
          evm.GammaMsM = 1.0;
          evm.M0Rks = CalcQuerlasten.mvm.SelectedAnchor.Av_M0Rksfi[CalcQuerlasten.ivm.SelectedFws.Id - 1];
          break;
      }
      int num1 = 1;
      if (evm.BoolCalcBiegung)
      {
        switch (CalcQuerlasten.ivm.AbstandsmontageSelectedItem.ID)
        {
          case 1:
            // For mounting ID 1, half the bore diameter is added to the lever arm when
            // AbstandEText exceeds half of Av_MGewinde or MoertelFestigkeit is below 30. Mounting
            // ID 3 never adds it, and any other ID always does.
            num1 = CalcQuerlasten.ivm.AbstandEText > CalcQuerlasten.mvm.SelectedAnchor.Av_MGewinde / 2.0 || CalcQuerlasten.mvm.MoertelFestigkeit < 30.0 ? 1 : 0;
            break;
          case 3:
            num1 = 0;
            break;
          default:
            num1 = 1;
            break;
        }
        // Example: AbstandEText 10, DimtText 20, num1 1 and bore 14 give Hebelarm 10 + 10 + 7 =
        // 27.
        evm.Hebelarm = CalcQuerlasten.ivm.AbstandEText + CalcQuerlasten.ivm.DimtText / 2.0 + (double) num1 * CalcQuerlasten.mvm.SelectedAnchor.Av_dA_Bohrloch / 2.0;
        if (evm.CalcMethTyp == "B")
          evm.NRds = evm.MassgBetonausbruchGesamt.F0Rd;
        for (int index = 0; index < CalcQuerlasten.mvm.DuebelListe.Count; ++index)
        {
          if (CalcQuerlasten.ivm.AbstandsmontageSelectedItem.ID == 4)
            evm.NEdi[index] = Math.Max(0.0, CalcQuerlasten.mvm.DuebelListe.ElementAt<Duebel>(index).SelectedEinwirkungDuebel.Nzd);
          else
            evm.NEdi[index] = CalcQuerlasten.mvm.DuebelListe.ElementAt<Duebel>(index).SelectedEinwirkungDuebel.Nzd;
          // The moment is reduced linearly with tension utilisation. Example: M0Rks 100 at 25 %
          // utilisation gives 75. When NRds is not positive, the moment is not reduced.
          if (evm.NRds > 0.0)
          {
            evm.StatusVdsNi[index] = Math.Abs(evm.NEdi[index]) / evm.NRds;
            evm.MRksi[index] = evm.M0Rks * (1.0 - evm.StatusVdsNi[index]);
          }
          else
            evm.MRksi[index] = evm.M0Rks;
          if (evm.MRksi[index] <= 1E-08)
            evm.MRksi[index] = 0.0;
          // Example: AlphaText 2, MRksi 75 and Hebelarm 27 give about 5.56. Dividing by GammaMsM
          // then gives VRdsMi.
          double num2 = CalcQuerlasten.ivm.AlphaText * evm.MRksi[index] / evm.Hebelarm;
          evm.VRdsMi[index] = num2 / evm.GammaMsM;
          evm.VResdi[index] = CalcQuerlasten.mvm.DuebelListe.ElementAt<Duebel>(index).SelectedEinwirkungDuebel.Vresd;
          if (evm.MRksi[index] <= 0.0)
            evm.StatusVdsMi[index] = double.PositiveInfinity;
          else if (evm.CalcMethTyp == "B")
            evm.StatusVdsMi[index] = Math.Round(Math.Abs(evm.VResdi[index]) / Math.Min(evm.VRdsMi[index], evm.MassgBetonausbruchGesamt.FRd), 4);
          else
            evm.StatusVdsMi[index] = Math.Round(Math.Abs(evm.VResdi[index]) / evm.VRdsMi[index], 4);
          // Anchors with an infinite ratio compete by tension utilisation StatusVdsN. Finite
          // ratios replace the governing anchor only while StatusVdsM is non-negative and lower,
          // so once it is infinite no finite anchor displaces it.
          if (evm.StatusVdsMi[index] == double.PositiveInfinity)
          {
            if (evm.StatusVdsN < evm.StatusVdsNi[index])
            {
              evm.MRks = evm.MRksi[index];
              evm.VresM = evm.VResdi[index];
              evm.VRksM = num2;
              evm.VRdsM = evm.VRdsMi[index];
              evm.StatusVdsM = evm.StatusVdsMi[index];
              evm.StatusVdsN = evm.StatusVdsNi[index];
              evm.MassgDuebelNrM = CalcQuerlasten.mvm.DuebelListe.ElementAt<Duebel>(index).DuebelNummer;
            }
          }
          else if (evm.StatusVdsM < evm.StatusVdsMi[index] && evm.StatusVdsM >= 0.0)
          {
            evm.MRks = evm.MRksi[index];
            evm.VresM = evm.VResdi[index];
            evm.VRksM = num2;
            evm.VRdsM = evm.VRdsMi[index];
            evm.StatusVdsM = evm.StatusVdsMi[index];
            evm.MassgDuebelNrM = CalcQuerlasten.mvm.DuebelListe.ElementAt<Duebel>(index).DuebelNummer;
          }
        }
      }
      else
        evm.StatusVdsM = -1.0;
      // An infinite StatusVdsM propagates into both maxima.
      evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVdsM);
      evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
    }

    /// <summary>
    /// Pryout check. For action Id 2, GammaMcp is 1.0; otherwise it is GammaC times Av_gammaInstV.
    /// The two massgebenderBetonausbruch calls, with true and then false, come before their two
    /// results are compared.
    /// </summary>
    public static void statusPryout(ref ErgebnisViewModel evm)
    {
      if (CalcQuerlasten.ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
        evm.GammaMcp = 1.0;
      else
        evm.GammaMcp = evm.GammaC * CalcQuerlasten.mvm.SelectedAnchor.Av_gammaInstV;
      CalcQuerlasten.massgebenderBetonausbruch(ref evm, true);
      CalcQuerlasten.massgebenderBetonausbruch(ref evm, false);
      evm.MassgPryoutBetonausbruchGesamt = new Betonausbruch();
      // The lower of the factored and unfactored breakout ratios is kept, with a tie going to the
      // _hef variant. NameMassgLF records which one was chosen.
      if (evm.MassgPryoutBetonausbruch.StatusFd < evm.MassgPryoutBetonausbruch_hef.StatusFd)
      {
        evm.MassgPryoutBetonausbruchGesamt = evm.MassgPryoutBetonausbruch;
        evm.MassgPryoutBetonausbruchGesamt.NameMassgLF = "MassgPryoutBetonausbruch";
      }
      else
      {
        evm.MassgPryoutBetonausbruchGesamt = evm.MassgPryoutBetonausbruch_hef;
        evm.MassgPryoutBetonausbruchGesamt.NameMassgLF = "MassgPryoutBetonausbruch_hef";
      }
      // Only chemical anchors also check pull-out. Versagenstyp is 0 when breakout governs and 1
      // when pull-out governs, and a tie counts as breakout.
      if (CalcQuerlasten.mvm.SelectedAnchor.Type_ChemicalAnchor)
      {
        CalcQuerlasten.massgebendesHerausziehen(ref evm, true);
        CalcQuerlasten.massgebendesHerausziehen(ref evm, false);
        evm.MassgPryoutHerausziehenGesamt = new Herausziehen();
        if (evm.MassgPryoutHerausziehen.StatusFd < evm.MassgPryoutHerausziehen_hef.StatusFd)
        {
          evm.MassgPryoutHerausziehenGesamt = evm.MassgPryoutHerausziehen;
          evm.MassgPryoutHerausziehenGesamt.NameMassgLF = "MassgPryoutHerausziehen";
        }
        else
        {
          evm.MassgPryoutHerausziehenGesamt = evm.MassgPryoutHerausziehen_hef;
          evm.MassgPryoutHerausziehenGesamt.NameMassgLF = "MassgPryoutHerausziehen_hef";
        }
        if (evm.MassgPryoutBetonausbruchGesamt.StatusFd >= evm.MassgPryoutHerausziehenGesamt.StatusFd)
        {
          evm.StatusVdcp = evm.MassgPryoutBetonausbruchGesamt.StatusFd;
          evm.Versagenstyp = 0;
        }
        else
        {
          evm.StatusVdcp = evm.MassgPryoutHerausziehenGesamt.StatusFd;
          evm.Versagenstyp = 1;
        }
      }
      else
      {
        evm.StatusVdcp = evm.MassgPryoutBetonausbruchGesamt.StatusFd;
        evm.Versagenstyp = 0;
      }
      evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVdcp);
      evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
    }

    /// <summary>
    /// Builds groups of anchors, computes a pull-out resistance and ratio for each group, stores
    /// the groups in PryoutHerausziehen or PryoutHerausziehen_hef depending on factored, and
    /// records the group with the highest StatusFd. It relies on evm.GammaMcp, which statusPryout
    /// sets beforehand.
    /// </summary>
    public static void massgebendesHerausziehen(ref ErgebnisViewModel evm, bool factored)
    {
      bool flag1 = false;
      List<List<Duebel>> duebelGruppeList = new List<List<Duebel>>();
      List<List<Duebel>> betongruppen = CalcQuerlasten.getBetongruppen(evm.ScrNp);
      // Only anchors with nonzero Vresd are considered, and First and Last give the minimum and
      // maximum Vxd. Enumerable.First throws InvalidOperationException if no anchor has a nonzero
      // Vresd.
      IOrderedEnumerable<Duebel> orderedEnumerable1 = Enumerable.OrderBy<Duebel, double>(Enumerable.Where<Duebel>((IEnumerable<Duebel>) CalcQuerlasten.mvm.DuebelListe, (Func<Duebel, bool>) (s => !s.SelectedEinwirkungDuebel.Vresd.Equals(0.0))), (Func<Duebel, double>) (s => s.SelectedEinwirkungDuebel.Vxd));
      double vxd1 = Enumerable.First<Duebel>((IEnumerable<Duebel>) orderedEnumerable1).SelectedEinwirkungDuebel.Vxd;
      double vxd2 = Enumerable.Last<Duebel>((IEnumerable<Duebel>) orderedEnumerable1).SelectedEinwirkungDuebel.Vxd;
      IOrderedEnumerable<Duebel> orderedEnumerable2 = Enumerable.OrderBy<Duebel, double>(Enumerable.Where<Duebel>((IEnumerable<Duebel>) CalcQuerlasten.mvm.DuebelListe, (Func<Duebel, bool>) (s => !s.SelectedEinwirkungDuebel.Vresd.Equals(0.0))), (Func<Duebel, double>) (s => s.SelectedEinwirkungDuebel.Vyd));
      double vyd1 = Enumerable.First<Duebel>((IEnumerable<Duebel>) orderedEnumerable2).SelectedEinwirkungDuebel.Vyd;
      double vyd2 = Enumerable.Last<Duebel>((IEnumerable<Duebel>) orderedEnumerable2).SelectedEinwirkungDuebel.Vyd;
      // flag1 is false only when the x components share one sign (all negative, all positive, or
      // min and max both zero) and the y components do too. Example: Vxd ranging from -2 to 3 sets
      // flag1 true.
      if ((vxd2 < 0.0 && vxd1 < 0.0 || (vxd2 > 0.0 && vxd1 > 0.0 || vxd2.Equals(0.0) && vxd1.Equals(0.0))) && (vyd2 < 0.0 && vyd1 < 0.0 || (vyd2 > 0.0 && vyd1 > 0.0 || vyd2.Equals(0.0) && vyd1.Equals(0.0))))
        flag1 = false;
      else
        flag1 = true;
      // When flag1 is true, each anchor becomes its own single-anchor group holding a new Duebel
      // built from it. Otherwise each concrete group is used whole.
      foreach (List<Duebel> source in betongruppen)
      {
        if (flag1)
        {
          foreach (Duebel el in source)
          {
            duebelGruppeList.Add(new List<Duebel>());
            Enumerable.Last<List<Duebel>>((IEnumerable<List<Duebel>>) duebelGruppeList).Add(new Duebel(el));
          }
        }
        else
          duebelGruppeList.Add(source);
      }
      if (factored)
        evm.PryoutHerausziehen = new List<Herausziehen>();
      else
        evm.PryoutHerausziehen_hef = new List<Herausziehen>();
      for (int index1 = 0; index1 < Enumerable.Count<List<Duebel>>((IEnumerable<List<Duebel>>) duebelGruppeList); ++index1)
      {
        Herausziehen herausziehen = new Herausziehen();
        herausziehen.DuebelGruppe = duebelGruppeList[index1];
        double num5 = 0.0;
        double num6 = 0.0;
        foreach (Duebel el in herausziehen.DuebelGruppe)
        {
          num5 += el.SelectedEinwirkungDuebel.Vxd;
          num6 += el.SelectedEinwirkungDuebel.Vyd;
        }
        // FEd is the resultant of the summed components. Example: sums of 3 and 4 give 5.
        herausziehen.FEd = Math.Sqrt(Math.Pow(num5, 2.0) + Math.Pow(num6, 2.0));
        // flag2 starts from StdAnkergruppe but is false for group IDs strictly between 18000 and
        // 19000.
        bool flag2 = CalcQuerlasten.mvm.StdAnkergruppe;
        if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000)
          flag2 = false;
        herausziehen.Id = index1;
        // Because | binds tighter than &&, this reads factored && (!flag1 | flag2). Scaling
        // applies only in the factored run, and only for real groups or when flag2 is true.
        if (factored && !flag1 | flag2)
        {
          if (flag1)
            herausziehen.CMax = Bemessung.getMaxRandEinzel("Q", Enumerable.First<Duebel>((IEnumerable<Duebel>) herausziehen.DuebelGruppe), evm.CcrNp);
          else
            herausziehen.CMax = Bemessung.getMaxRand(herausziehen.DuebelGruppe, evm.CcrNp);
          herausziehen.SMax = Bemessung.get_sMax(herausziehen.DuebelGruppe, evm.ScrNp);
          if (herausziehen.CMax > 0.0)
          {
            // Example: CMax 60 with CcrNp 120 gives 0.5, and SMax 90 with ScrNp 240 gives 0.375,
            // so Factor is 0.5. A true psiT_YN resets Factor to 1.
            double num7 = herausziehen.CMax / evm.CcrNp;
            double num8 = herausziehen.SMax / evm.ScrNp;
            herausziehen.Factor = Math.Max(num7, num8);
            if (CalcQuerlasten.psiT_YN())
              herausziehen.Factor = 1.0;
          }
          else
            herausziehen.Factor = 1.0;
        }
        else
          herausziehen.Factor = 1.0;
        // The same Factor scales the edge distance, the spacing and the embedment depth.
        herausziehen.CcrStrich = evm.CcrNp * herausziehen.Factor;
        herausziehen.ScrStrich = evm.ScrNp * herausziehen.Factor;
        herausziehen.HefStrich = CalcQuerlasten.mvm.SelectedAnchor.SelectedHef * herausziehen.Factor;
        if (flag1)
          herausziehen.CMin = Bemessung.getMinRandEinzelduebel(Enumerable.First<Duebel>((IEnumerable<Duebel>) duebelGruppeList[index1]));
        else
          herausziehen.CMin = Bemessung.getMinRand(duebelGruppeList[index1], "V");
        if (CalcQuerlasten.mvm.StdAnkergruppe)
          herausziehen.SMittel = Bemessung.get_sMittel_std(herausziehen.DuebelGruppe);
        else
          herausziehen.SMittel = Bemessung.get_sMittel(herausziehen.DuebelGruppe, herausziehen.ScrStrich);
        // TauRkucr is used when BetonZustand Id is 1; TauRkcr is used otherwise.
        double num9 = evm.TauRkcr;
        if (CalcQuerlasten.ivm.SelectedBetonZustand.Id == 1)
          num9 = evm.TauRkucr;
        // Example: bond strength 10, both psi factors 1, bore 12 and HefStrich 100 give
        // 10·π·12·100/1000 ≈ 37.7.
        herausziehen.F0Rkp = evm.PsiSus * num9 * evm.PsiC * Math.PI * CalcQuerlasten.mvm.SelectedAnchor.Av_dA_Bohrloch * herausziehen.HefStrich / 1000.0;
        herausziehen.A0N = Math.Pow(herausziehen.ScrStrich, 2.0);
        herausziehen.PathFlaechen = new List<PathGeometry>();
        PathGeometry pathGeometry = new PathGeometry();
        for (int index2 = 0; index2 < herausziehen.DuebelGruppe.Count; ++index2)
        {
          bool flag3 = factored;
          if (factored && !flag1 | flag2)
            flag3 = factored;
          else
            flag3 = false;
          if (CalcQuerlasten.psiT_YN())
            flag3 = false;
          // A factored run with real groups uses shape "Qg"; every other case uses "Q".
          if (factored && !flag1)
            herausziehen.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Qg", herausziehen.DuebelGruppe[index2], herausziehen.ScrStrich, evm.ScrNp, herausziehen.SMax, herausziehen.CMax, flag3));
          else
            herausziehen.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Q", herausziehen.DuebelGruppe[index2], herausziehen.ScrStrich, evm.ScrNp, herausziehen.SMax, herausziehen.CMax, flag3));
          // For real groups, the areas of each anchor are unioned, starting from an empty
          // geometry, and the union is appended last. AN therefore reads the union for groups and
          // the single anchor's area otherwise.
          if (!flag1)
            pathGeometry = Geometry.Combine((Geometry) Enumerable.Last<PathGeometry>((IEnumerable<PathGeometry>) herausziehen.PathFlaechen), (Geometry) pathGeometry, GeometryCombineMode.Union, (Transform) null);
        }
        if (!flag1)
          herausziehen.PathFlaechen.Add(pathGeometry);
        herausziehen.AN = Enumerable.Last<PathGeometry>((IEnumerable<PathGeometry>) herausziehen.PathFlaechen).GetArea();
        herausziehen.Psi_A = herausziehen.AN / herausziehen.A0N;
        int count = herausziehen.DuebelGruppe.Count;
        herausziehen.Tau_rkc = evm.K3 / (Math.PI * CalcQuerlasten.mvm.SelectedAnchor.Av_dA_Bohrloch) * Math.Sqrt(herausziehen.HefStrich * evm.Fck);
        // With n anchors this gives √n − (√n − 1)·ratio^1.5, but never less than 1. Under action
        // Id 1, Tau_rkc is scaled by 0.85. Example: n 4 and ratio 0.5 give about 1.646, while n 1
        // always gives 1.
        if (CalcQuerlasten.ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
          herausziehen.Psi_0gN = Math.Max(Math.Sqrt((double) count) - (Math.Sqrt((double) count) - 1.0) * Math.Pow(num9 * evm.PsiC / (herausziehen.Tau_rkc * 0.85), 1.5), 1.0);
        else
          herausziehen.Psi_0gN = Math.Max(Math.Sqrt((double) count) - (Math.Sqrt((double) count) - 1.0) * Math.Pow(num9 * evm.PsiC / herausziehen.Tau_rkc, 1.5), 1.0);
        // This pulls Psi_0gN toward 1 by the root of the spacing ratio. Example: 1.646 with
        // SMittel/ScrStrich 0.25 gives about 1.323.
        herausziehen.Psi_gN = Math.Max(herausziehen.Psi_0gN - Math.Pow(herausziehen.SMittel / herausziehen.ScrStrich, 0.5) * (herausziehen.Psi_0gN - 1.0), 1.0);
        // Example: CMin 30 and CcrStrich 120 give 0.7 + 0.075 = 0.775, which is capped at 1.
        herausziehen.Psi_s = Math.Min(1.0, 0.7 + 0.3 * (herausziehen.CMin / herausziehen.CcrStrich));
        // This uses the unscaled SelectedHef. Example: hef 60 with Flaechenbewehrung Id other than
        // 0 gives 0.8.
        if (CalcQuerlasten.ivm.SelectedFlaechenbewehrung.Id == 0 || CalcQuerlasten.mvm.SelectedAnchor.SelectedHef >= 100.0)
          herausziehen.Psi_re = 1.0;
        else
          herausziehen.Psi_re = 0.5 + CalcQuerlasten.mvm.SelectedAnchor.SelectedHef / 200.0;
        // The returned array holds ex, ey, Psi_ecx and Psi_ecy at indices 0 to 3.
        double[] exzentrizitaet = CalcQuerlasten.getExzentrizitaet(herausziehen.DuebelGruppe, num5, num6, herausziehen.ScrStrich);
        herausziehen.Dist_ex = exzentrizitaet[0];
        herausziehen.Dist_ey = exzentrizitaet[1];
        herausziehen.Psi_ecx = exzentrizitaet[2];
        herausziehen.Psi_ecy = exzentrizitaet[3];
        herausziehen.FRk = herausziehen.F0Rkp * herausziehen.Psi_A * herausziehen.Psi_gN * herausziehen.Psi_s * herausziehen.Psi_re * herausziehen.Psi_ecx * herausziehen.Psi_ecy * evm.AlphaH;
        if (CalcQuerlasten.ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
          herausziehen.FRk = herausziehen.FRk * evm.AlphaEqVcpp * evm.RedFactDeltaVeq * evm.AlphaGap;
        // FRd applies Av_k8 and the GammaMcp set by statusPryout. StatusFd is rounded to four
        // decimals.
        herausziehen.FRd = herausziehen.FRk * CalcQuerlasten.mvm.SelectedAnchor.Av_k8 / evm.GammaMcp;
        herausziehen.StatusFd = Math.Round(herausziehen.FEd / herausziehen.FRd, 4);
        if (factored)
          evm.PryoutHerausziehen.Add(herausziehen);
        else
          evm.PryoutHerausziehen_hef.Add(herausziehen);
      }
      // The strict comparison keeps the earliest group on a tie. With no groups at all, reading
      // element 0 throws ArgumentOutOfRangeException.
      int index = 0;
      if (factored)
      {
        for (int index3 = 0; index3 < Enumerable.Count<Herausziehen>((IEnumerable<Herausziehen>) evm.PryoutHerausziehen); ++index3)
        {
          if (evm.PryoutHerausziehen[index3].StatusFd > evm.PryoutHerausziehen[index].StatusFd)
            index = index3;
        }
        evm.MassgPryoutHerausziehen = new Herausziehen();
        evm.MassgPryoutHerausziehen = evm.PryoutHerausziehen[index];
      }
      else
      {
        for (int index4 = 0; index4 < Enumerable.Count<Herausziehen>((IEnumerable<Herausziehen>) evm.PryoutHerausziehen_hef); ++index4)
        {
          if (evm.PryoutHerausziehen_hef[index4].StatusFd > evm.PryoutHerausziehen_hef[index].StatusFd)
            index = index4;
        }
        evm.MassgPryoutHerausziehen_hef = new Herausziehen();
        evm.MassgPryoutHerausziehen_hef = evm.PryoutHerausziehen_hef[index];
      }
    }
  }
}
