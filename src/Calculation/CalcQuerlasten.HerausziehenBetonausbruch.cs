using AnchorDesign.Backend;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace AnchorDesign.Calculation
{
    /// <sumary>
    /// 
    /// Diese Klasse ermittelt die erforderlichen Ergebnisse für die 
    /// Nachweisführung für den Lastfall der Querlastauszuhebung
    /// 
    /// </sumary> 
    public abstract partial class CalcQuerlasten
    {
        /// <summary>   
        ///
        /// Berechnet für den Lastfall Querlast mit Hebelarm die erforderlichen 
        /// Ergebnisse für die Nachweisführung. 
        /// 
        /// </summary>
        public static void massgebendesHerausziehen_Orig(ref ErgebnisViewModel evm, bool factored)
        {
            bool einzeldüb = false; // TRUE, wenn ein einzelner Anker vorhanden ist

            List<List<Duebel>> duebelGruppenNeuBauen = new List<List<Duebel>>(); // Ankergruppen für die die Formel über den Rand weniger eng ist
            List<bool> einzelduebGruppen = new List<bool>(); // TRUE je Gruppe, wenn ein einzelner Anker vorhanden ist

            // Gruppieren nach Betonkörpern
            foreach (List<Duebel> betonGruppe in getBetongruppen(evm.ScrNp))
            {
                // Zählen wieviele Anker zu der Betonachse beitragen 
                int duebelAufBetonAchse = 0;
                for (int i = 0; i < betonGruppe.Count; i++)
                {
                    if (!betonGruppe[i].SelectedEinwirkungDuebel.Vxd.Equals(0)
                        || !betonGruppe[i].SelectedEinwirkungDuebel.Vyd.Equals(0))
                    {
                        duebelAufBetonAchse++;
                    }
                }

                // max und min Querlast in X-Richtung pro Betonkörper finden
                double VxDuebel_max = 0d;
                double VxDuebel_min = 0d;
                double VyDuebel_max = 0d;
                double VyDuebel_min = 0d;
                // max und min Querlast in X-Richtung
                VxDuebel_min = 0d;
                VxDuebel_max = 0d;
                var vxsortedList = (from s in betonGruppe
                                    where s.SelectedEinwirkungDuebel.Vxd != 0d || s.SelectedEinwirkungDuebel.Vyd != 0d
                                    orderby s.SelectedEinwirkungDuebel.Vxd ascending
                                    select s).ToList<Duebel>();
                VxDuebel_max = vxsortedList.Count > 0 ? vxsortedList.First().SelectedEinwirkungDuebel.Vxd : 0d;
                VxDuebel_min = vxsortedList.Count > 0 ? vxsortedList.Last().SelectedEinwirkungDuebel.Vxd : 0d;

                // max und min Querlast in Y-Richtung
                VyDuebel_min = 0d;
                VyDuebel_max = 0d;
                var vysortedList = (from s in betonGruppe
                                    where s.SelectedEinwirkungDuebel.Vxd != 0d || s.SelectedEinwirkungDuebel.Vyd != 0d
                                    orderby s.SelectedEinwirkungDuebel.Vyd ascending
                                    select s).ToList<Duebel>();
                VyDuebel_max = vysortedList.Count > 0 ? vysortedList.First().SelectedEinwirkungDuebel.Vyd : 0d;
                VyDuebel_min = vysortedList.Count > 0 ? vysortedList.Last().SelectedEinwirkungDuebel.Vyd : 0d;

                // Prüfen ob der Schnittpunkt der Anker in den positiven oder in den negativen Bereich fählt
                int prüfe = 0;
                if ((VxDuebel_max < 0 && VxDuebel_min < 0)
                    || (VxDuebel_max > 0 && VxDuebel_min > 0)
                    || (VxDuebel_max.Equals(0) && VxDuebel_min.Equals(0)))
                {
                    if ((VyDuebel_max < 0 && VyDuebel_min < 0)
                        || (VyDuebel_max > 0 && VyDuebel_min > 0)
                        || (VyDuebel_max.Equals(0) && VyDuebel_min.Equals(0)))
                    {
                        prüfe = duebelAufBetonAchse;
                    }
                    else
                    {
                        prüfe = 1;
                    }
                }
                else
                {
                    prüfe = 1;
                }

                // weiterschauen ob es dort noch andere Lastgruppen gibt bzw prüfen ob der 
                // massgebende Anker etwa rechts oder links von der x-Achse durch den Betonkörper geht
                // falls nur ein Anker vorhanden ist
                if (prüfe == 1)
                {
                    einzeldüb = true;

                    List<List<Duebel>> tempBetonGruppe = new List<List<Duebel>>();
                    foreach (Duebel d in betonGruppe)
                    {
                        tempBetonGruppe.Add(new List<Duebel>());
                        tempBetonGruppe.Last().Add(new Duebel(d));
                    }

                    duebelGruppenNeuBauen.AddRange(tempBetonGruppe);
                    einzelduebGruppen.AddRange(Enumerable.Repeat(true, tempBetonGruppe.Count));
                }
                else
                {
                    duebelGruppenNeuBauen.Add(betonGruppe);
                    einzelduebGruppen.Add(false);
                }
            }

            // Neue Liste anlegen, damit in der Berechnung von Hef die Randbedingungen angepasst werden können
            if (factored) { evm.PryoutHerausziehen = new List<Herausziehen>(); }
            else { evm.PryoutHerausziehen_hef = new List<Herausziehen>(); }

            // Bemessung mit den Gruppen
            for (int i = 0; i < duebelGruppenNeuBauen.Count(); i++)
            {
                Herausziehen hzt = new Herausziehen();
                hzt.DuebelGruppe = duebelGruppenNeuBauen[i];
                einzeldüb = einzelduebGruppen[i];

                double VxDuebel = 0;
                double VyDuebel = 0;

                foreach (Duebel d in hzt.DuebelGruppe)
                {
                    VxDuebel += d.SelectedEinwirkungDuebel.Vxd;
                    VyDuebel += d.SelectedEinwirkungDuebel.Vyd;
                }

                // Resultierende Querlast
                hzt.FEd = Math.Sqrt(Math.Pow(VxDuebel, 2) + Math.Pow(VyDuebel, 2));

                // zunächst prüfen ob eine Einzelankerplatte oder reduzierte Ankergruppe vorhanden ist,
                // falls ja dann ist erstmal die Standardbemessung maßgebend und der Rand soll nicht verändert werden
                bool prüfe = mvm.StdAnkergruppe;
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000)
                {
                    prüfe = false;
                }

                hzt.Id = i;

                // Faktor berechnen (Sonderbemessung Gruppe möglich) - nur für faktorisierte Bemessung ermittlenen                      
                if (factored && (einzeldüb == false || prüfe == true))
                {

                    // Faktor bestimmen um c_max, c_min zu ermitteln
                    // Problematisch ist, wenn alle Anker außerhalb der Betonachse liegen
                    // Anscheinend wird immer der c_ersetzt der näher dran liegt unabhängig vom Faktor.

                    if (einzeldüb)
                    {
                        hzt.CMax = Bemessung.getMaxRandEinzel("Q", hzt.DuebelGruppe.First(), evm.CcrNp);
                    }
                    else
                    {
                        hzt.CMax = Bemessung.getMaxRand(hzt.DuebelGruppe, evm.CcrNp);
                    }

                    hzt.SMax = Bemessung.get_sMax(hzt.DuebelGruppe, evm.ScrNp);
                    double faktorRand = 0d;
                    double faktorAbstand = 0d;
                    if (hzt.CMax > 0)
                    {
                        faktorRand = hzt.CMax / evm.CcrNp;
                        faktorAbstand = hzt.SMax / evm.ScrNp;
                        hzt.Factor = Math.Max(faktorRand, faktorAbstand);
                    }
                    else
                    {
                        hzt.Factor = 1;
                    }
                }
                else
                {
                    hzt.Factor = 1;
                }

                // c - und Hef-Werte modifizieren
                hzt.CcrStrich = evm.CcrNp * hzt.Factor;
                hzt.ScrStrich = evm.ScrNp * hzt.Factor;
                hzt.HefStrich = mvm.SelectedAnchor.SelectedHef * hzt.Factor;

                // gibt den größten Wert im Verhältnis zu c_cr,N       
                if (einzeldüb)
                {
                    hzt.CMin = Bemessung.getMinRandEinzelduebel(hzt.DuebelGruppe.First());
                }
                else
                {
                    hzt.CMin = Bemessung.getMinRand(duebelGruppenNeuBauen[i], "V");
                }

                // mittlerer Abstand hm = Summe (6 * Abstandsgruppe) / n - nur für getrennte Duebel anwendbar
                if (mvm.StdAnkergruppe)
                {// entweder 4 1; 4 2; 2 4; 1 4
                    // (150 + 150 + 300) / 3
                    hzt.SMittel = Bemessung.get_sMittel_std(hzt.DuebelGruppe);
                }
                else
                {
                    hzt.SMittel = Bemessung.get_sMittel(hzt.DuebelGruppe, hzt.ScrStrich);
                }

                double Tau_rk = evm.TauRkcr;
                if (ivm.SelectedBetonZustand.Id == 1) { Tau_rk = evm.TauRkucr; }

                // Charakteristischer Herausziehwiderstand bei unerissenem Beton
                hzt.F0Rkp = evm.PsiSus * Tau_rk * evm.PsiC * Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch * hzt.HefStrich / 1000d;

                // Charakteristischer Achs- und Randabstands(angepasst)
                hzt.A0N = Math.Pow(hzt.ScrStrich, 2d);

                // Beitrag der gruppenhaften Schädigung       
                hzt.PathFlaechen = new List<PathGeometry>();
                PathGeometry pathUnion = new PathGeometry();

                for (int j = 0; j < hzt.DuebelGruppe.Count; j++)
                {
                    bool localfaktorisiert = factored;
                    if ((factored && einzeldüb == false) || prüfe == true)
                    {
                        localfaktorisiert = factored;
                    }
                    else
                    {
                        localfaktorisiert = false;
                    }
                    hzt.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Q", hzt.DuebelGruppe[j], hzt.ScrStrich, evm.ScrNp, hzt.SMax, hzt.CMax, localfaktorisiert));
                    if (!einzeldüb) { pathUnion = Geometry.Combine(hzt.PathFlaechen.Last<PathGeometry>(), pathUnion, GeometryCombineMode.Union, new TranslateTransform(0, 0)); }
                }
                if (!einzeldüb) { hzt.PathFlaechen.Add(pathUnion); }

                // Vergleichsflaeche bestimmen und zu charakteristischen Flaeche ins Verhältnis setzen                                             
                hzt.AN = hzt.PathFlaechen.Last<PathGeometry>().GetArea();
                hzt.Psi_A = hzt.AN / hzt.A0N;

                // Bestimmung des Beiwertes Psi_g_N
                int n = hzt.DuebelGruppe.Count;
                hzt.Tau_rkc = (evm.K3 / (Math.PI * mvm.SelectedAnchor.Av_dA_Bohrloch)) * Math.Sqrt(hzt.HefStrich * evm.Fck);
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    hzt.Psi_0gN = Math.Max(Math.Sqrt(Convert.ToDouble(n)) - (Math.Sqrt(Convert.ToDouble(n)) - 1) * Math.Pow((Tau_rk * evm.PsiC) / (hzt.Tau_rkc * 0.85), 1.5), 1);
                }
                else
                {
                    hzt.Psi_0gN = Math.Max(Math.Sqrt(Convert.ToDouble(n)) - (Math.Sqrt(Convert.ToDouble(n)) - 1) * Math.Pow((Tau_rk * evm.PsiC) / (hzt.Tau_rkc), 1.5), 1);
                }
                hzt.Psi_gN = Math.Max(hzt.Psi_0gN - (Math.Pow((hzt.SMittel) / (hzt.ScrStrich), 0.5) * (hzt.Psi_0gN - 1)), 1);
                hzt.Psi_s = Math.Min(1d, 0.7d + (0.3d * (hzt.CMin / hzt.CcrStrich)));

                // Einfluss schlaffer Bewehrung im Randbereich      
                // Diese Formel für Psi_re gibt den gegenteiligen Wert wie bei der Standardkalkulation 
                // Deshalb wird die Wertelogik geändert (angelehnt an Standard wird der Beiwert ersetzt)
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    hzt.Psi_re = 1;
                }
                else
                {
                    hzt.Psi_re = 0.5 + (mvm.SelectedAnchor.SelectedHef / 200);
                }

                // Einfluß Kraftexzentrizität
                double[] exzentrizitäten = new double[4];
                exzentrizitäten = getExzentrizitaet(hzt.DuebelGruppe, VxDuebel, VyDuebel, hzt.ScrStrich);
                hzt.Dist_ex = exzentrizitäten[0];   // Distanz zwischen Anker und Anker nach Verschiebung
                hzt.Dist_ey = exzentrizitäten[1];   // Distanz zwischen Anker und Anker nach Verschiebung 
                hzt.Psi_ecx = exzentrizitäten[2];   // Exzentrizität von Querlasten in X-Richtung
                hzt.Psi_ecy = exzentrizitäten[3];   // Exzentrizität von Querlasten in Y-Richtung

                // Herausziehwiderstand
                hzt.FRk = hzt.F0Rkp * hzt.Psi_A * hzt.Psi_gN * hzt.Psi_s * hzt.Psi_re * hzt.Psi_ecx * hzt.Psi_ecy * evm.AlphaH;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    hzt.FRk = hzt.FRk * evm.AlphaEqVcpp * evm.RedFactDeltaVeq * evm.AlphaGap;
                }

                // Bemessungswert Herausziehwiderstand
                hzt.FRd = hzt.FRk * mvm.SelectedAnchor.Av_k8 / evm.GammaMcp;
                // Statusangabe
                double statusFd = Math.Round(hzt.FEd / hzt.FRd, 4);
                hzt.StatusFd = statusFd;

                // Werte zu Einzelberechnung-Eigenschaft hinzufügen
                if (factored) { evm.PryoutHerausziehen.Add(hzt); } else { evm.PryoutHerausziehen_hef.Add(hzt); }
            }

            // Ermittle die am stärksten ausgenutzte Querlastgruppe 
            int aktuellerHoechsterQuerwert = 0;

            if (factored)
            {
                for (int i = 0; i < evm.PryoutHerausziehen.Count(); i++)
                {
                    if (evm.PryoutHerausziehen[i].StatusFd > evm.PryoutHerausziehen[aktuellerHoechsterQuerwert].StatusFd)
                    {
                        aktuellerHoechsterQuerwert = i;
                    }
                }

                evm.MassgPryoutHerausziehen = new Herausziehen();
                evm.MassgPryoutHerausziehen = evm.PryoutHerausziehen[aktuellerHoechsterQuerwert];
            }
            else
            {
                for (int i = 0; i < evm.PryoutHerausziehen_hef.Count(); i++)
                {
                    if (evm.PryoutHerausziehen_hef[i].StatusFd > evm.PryoutHerausziehen_hef[aktuellerHoechsterQuerwert].StatusFd)
                    {
                        aktuellerHoechsterQuerwert = i;
                    }
                }

                evm.MassgPryoutHerausziehen_hef = new Herausziehen();
                evm.MassgPryoutHerausziehen_hef = evm.PryoutHerausziehen_hef[aktuellerHoechsterQuerwert];
            }
        }

        /// <summary>   
        /// 
        /// Berechnet bei Querlastbeanspruchung den charakteristischen Widerstand 
        /// des Versagens durch gruppenhaften Betonausbruch vom Ankerrand. 
        /// 
        /// </summary>
        public static void massgebenderBetonausbruch(ref ErgebnisViewModel evm, bool factored)
        {
            // Achsen- und Randabstände
            double Ccr = 0, Scr = 0;
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                Ccr = 2 * mvm.SelectedAnchor.SelectedHef; Scr = 2 * Ccr;
            }
            else
            {
                Ccr = 1.5 * mvm.SelectedAnchor.SelectedHef; Scr = 2 * Ccr;
            }

            // Temporäre Ermittlung Einzelanker
            bool einzeldüb = false;
            Scr = 2 * Ccr;

            List<List<Duebel>> duebelGruppenNeuBauen = new List<List<Duebel>>(); // Ankergruppen für die die Formel über den Rand weniger eng ist

            // Gruppieren nach Betonkörpern
            List<List<Duebel>> betonGruppen = getBetongruppen(Scr);
            // Bei reiner Schub- (Typ 1) und Schrägzugbelastung (Typ 2) müssen die Einzelanker nicht extra geprüft werden
            // da diese immer mit dem Druckanker mit untersucht werden. Der Beiwert Psi_ecx/y
            // Bei reiner Zuglast sind die Einzelanker einzeln zu prüfen

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 3)
            {
                double VxDuebel_max = 0d;
                double VxDuebel_min = 0d;
                double VyDuebel_max = 0d;
                double VyDuebel_min = 0d;
                // max und min Querlast in X-Richtung
                VxDuebel_min = 0d;
                VxDuebel_max = 0d;
                var vxsortedList = (from s in mvm.DuebelListe
                                    where s.SelectedEinwirkungDuebel.Vresd != 0.0d
                                    orderby s.SelectedEinwirkungDuebel.Vxd ascending
                                    select s).ToList<Duebel>();
                VxDuebel_max = vxsortedList.First().SelectedEinwirkungDuebel.Vxd;
                VxDuebel_min = vxsortedList.Last().SelectedEinwirkungDuebel.Vxd;

                // max und min Querlast in Y-Richtung
                VyDuebel_min = 0d;
                VyDuebel_max = 0d;
                var vysortedList = (from s in mvm.DuebelListe
                                    where s.SelectedEinwirkungDuebel.Vresd != 0.0d
                                    orderby s.SelectedEinwirkungDuebel.Vyd ascending
                                    select s).ToList<Duebel>();
                VyDuebel_max = vysortedList.First().SelectedEinwirkungDuebel.Vyd;
                VyDuebel_min = vysortedList.Last().SelectedEinwirkungDuebel.Vyd;

                // Prüfen ob der Schnittpunkt der Anker in den positiven oder in den negativen Bereich fählt
                if ((VxDuebel_max < 0 && VxDuebel_min < 0) || (VxDuebel_max > 0 && VxDuebel_min > 0) || (VxDuebel_max.Equals(0) && VxDuebel_min.Equals(0)))
                {
                    if ((VyDuebel_max < 0 && VyDuebel_min < 0) || (VyDuebel_max > 0 && VyDuebel_min > 0) || (VyDuebel_max.Equals(0) && VyDuebel_min.Equals(0)))
                    {
                        einzeldüb = false;
                    }
                    else
                    {
                        einzeldüb = true;
                    }
                }
                else
                {
                    einzeldüb = true;
                }
            }

            // Für jede Betongruppe ...
            foreach (List<Duebel> betongruppe in betonGruppen)
            {
                // weiterschauen ob es dort noch andere Lastgruppen gibt bzw prüfen ob der 
                // massgebende Anker etwa rechts oder links von der x-Achse durch den Betonkörper geht
                // falls nur ein Anker vorhanden ist
                if (einzeldüb)
                {
                    foreach (Duebel d in betongruppe)
                    {
                        duebelGruppenNeuBauen.Add(new List<Duebel>());
                        duebelGruppenNeuBauen.Last().Add(new Duebel(d));
                    }
                }
                else
                {
                    duebelGruppenNeuBauen.Add(betongruppe);
                }
            }

            // Neue Liste anlegen, damit in der Berechnung von Hef die Randbedingungen angepasst werden können
            if (factored) { evm.PryoutBetonausbrueche = new List<Betonausbruch>(); }
            else { evm.PryoutBetonausbrueche_hef = new List<Betonausbruch>(); }

            // Bemessung mit den Gruppen
            for (int i = 0; i < duebelGruppenNeuBauen.Count(); i++)
            {
                Betonausbruch bau = new Betonausbruch();
                bau.DuebelGruppe = duebelGruppenNeuBauen[i];

                // Lastkraft-Komponenten aus Kraftvektor 
                double VxDuebel = 0;
                double VyDuebel = 0;
                double VresDuebel = bau.DuebelGruppe[0].SelectedEinwirkungDuebel.VElod;
                foreach (Duebel d in bau.DuebelGruppe)
                {
                    VxDuebel += d.SelectedEinwirkungDuebel.Vxd;
                    VyDuebel += d.SelectedEinwirkungDuebel.Vyd;
                }

                // Resultierende Querlast
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 3) { bau.FgEd = Math.Sqrt(Math.Pow(VxDuebel, 2) + Math.Pow(VyDuebel, 2)); }

                // zunächst prüfen ob eine Einzelankerplatte oder reduzierte Ankergruppe vorhanden ist,
                // falls ja dann ist erstmal die Standardbemessung maßgebend und der Rand soll nicht verändert werden
                bool prüfe = mvm.StdAnkergruppe;
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000)
                {
                    prüfe = false;
                }

                bau.Id = i;

                // Faktor berechnen (Sonderbemessung Gruppe möglich) - nur für faktorisierte Bemessung ermittlenen                      
                if (factored && (einzeldüb == false || prüfe == true))
                {
                    int beton_nummer = bau.DuebelGruppe.First().DuebelNummer;

                    // Faktor bestimmen um c_max, c_min zu ermitteln
                    // Problematisch ist, wenn alle Anker außerhalb der Betonachse liegen
                    // Anscheinend wird immer der c_ersetzt der näher dran liegt unabhängig vom Faktor.
                    if (einzeldüb) { bau.CMax = Bemessung.getMaxRandEinzel("Q", bau.DuebelGruppe.First(), Ccr); }
                    else { bau.CMax = Bemessung.getMaxRand(bau.DuebelGruppe, Ccr); }
                    bau.SMax = Bemessung.get_sMax(bau.DuebelGruppe, Scr);
                    double faktorRand = 0d;
                    double faktorAbstand = 0d;
                    if (bau.CMax > 0)
                    {
                        faktorRand = bau.CMax / Ccr; faktorAbstand = bau.SMax / Scr;
                        bau.Factor = Math.Max(faktorRand, faktorAbstand);
                        if (psiT_YN()) { bau.Factor = 1; }
                    }
                    else { bau.Factor = 1; }
                }
                else { bau.Factor = 1; }

                // Achs- und Randabstände sowie Einbindetiefe      
                bau.Ccr = Ccr; bau.Scr = Scr;
                bau.CcrStrich = Ccr * bau.Factor; bau.ScrStrich = Scr * bau.Factor;
                bau.HefStrich = mvm.SelectedAnchor.SelectedHef * bau.Factor;

                // gibt den größten Wert im Verhältnis zu c_cr,N       
                if (einzeldüb) { bau.CMin = Bemessung.getMinRandEinzelduebel(bau.DuebelGruppe.First()); }
                else { bau.CMin = Bemessung.getMinRand(bau.DuebelGruppe, "V"); }

                // Charakteristischer Widerstand
                bau.F0Rk = evm.K1 * Math.Sqrt(evm.Fck) * Math.Pow(bau.HefStrich, 1.5) / 1000d;

                // Montagefaktor für abstandsholdende Schablone für Betonabplatzungen 
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                {
                    if (ivm.SelectedFws.Id == 4)
                    { bau.F0Rk = Math.Min((0.8 * mvm.SelectedAnchor.SelectedHef / (200)) * bau.F0Rk, bau.F0Rk); }
                    else
                    { bau.F0Rk = Math.Min((mvm.SelectedAnchor.SelectedHef / 200) * bau.F0Rk, bau.F0Rk); }
                }

                // Charakteristischer Achs- und Randabstands(angepasst)
                bau.A0N = Math.Pow(bau.ScrStrich, 2d);

                // Beitrag der gruppenhaften Schädigung                        
                bau.PathFlaechen = new List<PathGeometry>();
                PathGeometry pathUnion = new PathGeometry();
                for (int j = 0; j < bau.DuebelGruppe.Count; j++)
                {
                    // ist erstmal verkehrt herum gedacht in der Norm
                    bool localfaktorisiert = factored;
                    if ((factored && einzeldüb == false) || prüfe == true)
                    {
                        localfaktorisiert = factored;
                    }
                    else
                    {
                        localfaktorisiert = false;
                    }

                    if (psiT_YN()) { localfaktorisiert = false; }

                    if (factored && einzeldüb == false)
                    { bau.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Qg", bau.DuebelGruppe[j], bau.ScrStrich, bau.Scr, bau.SMax, bau.CMax, localfaktorisiert)); }
                    else
                    { bau.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Q", bau.DuebelGruppe[j], bau.ScrStrich, bau.Scr, bau.SMax, bau.CMax, localfaktorisiert)); }
                    if (!einzeldüb) { pathUnion = Geometry.Combine(bau.PathFlaechen.Last<PathGeometry>(), pathUnion, GeometryCombineMode.Union, new TranslateTransform(0, 0)); }
                }
                if (!einzeldüb) { bau.PathFlaechen.Add(pathUnion); }

                // Vergleichsflaeche bestimmen und zu charakteristischen Flaeche ins Verhältnis setzen                                             
                bau.AN = bau.PathFlaechen.Last<PathGeometry>().GetArea();
                bau.Psi_A = bau.AN / bau.A0N;
                bau.Psi_s = Math.Min(1d, 0.7d + (0.3 * (bau.CMin / bau.CcrStrich)));

                // Einfluss schlaffer Bewehrung im Randbereich                                              
                // Diese Formel für Psi_re gibt den gegenteiligen Wert wie bei der Standardkalkulation 
                // Deshalb wird die Wertelogik geändert (angelehnt an Standard wird der Beiwert ersetzt)
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    bau.Psi_re = 1;
                }
                else
                {
                    bau.Psi_re = 0.5 + (mvm.SelectedAnchor.SelectedHef / 200);
                }

                // Beiwert aufgrund Lastexzenrizität 
                double[] exzentrizitäten = new double[4];
                exzentrizitäten = getExzentrizitaet(bau.DuebelGruppe, VxDuebel, VyDuebel, bau.ScrStrich);
                bau.Dist_ex = exzentrizitäten[0];   // Distanz zwischen Anker und Anker nach Verschiebung
                bau.Dist_ey = exzentrizitäten[1];   // Distanz zwischen Anker und Anker nach Verschiebung 
                bau.Psi_ecx = exzentrizitäten[2];   // Exzentrizität von Querlasten in X-Richtung
                bau.Psi_ecy = exzentrizitäten[3];   // Exzentrizität von Querlasten in Y-Richtung

                // Charakteristischer Widerstand des Versagens durch gruppenhaften Betonausbruch
                bau.FRk = bau.F0Rk * bau.Psi_A * bau.Psi_s * bau.Psi_re * bau.Psi_ecx * bau.Psi_ecy * evm.AlphaH;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1) { bau.FRk = bau.FRk * evm.AlphaEqVcpc * evm.RedFactDeltaVeq * evm.AlphaGap; }

                // Bemessungswert des Versagens durch gruppenhaften Betonausbruch
                bau.FRd = bau.FRk * mvm.SelectedAnchor.Av_k8 / evm.GammaMcp;

                // Herausziehen Zug-Querlast Beton  
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    // Zyklischer Prytest                                    
                    bau.DFRdc0n = bau.FRk * mvm.SelectedAnchor.Av_k8 * mvm.SelectedAnchor.Av_nfatV[evm.LastZyklus] / evm.GammaMcp;
                    bau.DFRdc08 = bau.FRk * mvm.SelectedAnchor.Av_k8 * mvm.SelectedAnchor.Av_nfatV[8] / evm.GammaMcp;
                    bau.DVfix = 0.9 * bau.DFRdc08;
                    bau.DDelta = Math.Atan((bau.FRd - bau.DFRdc0n) / (bau.FRd - bau.DVfix));
                    bau.DBeta = (45d * Math.PI / 180d) - bau.DDelta;
                    bau.DRadius = Math.Sqrt(0.5) * bau.DFRdc0n / Math.Sin(bau.DBeta);
                    bau.XNull = bau.DRadius * Math.Sin(bau.DDelta);

                    if (bau.LoadType == "alternating") { bau.DFRdcEn = Math.Sqrt(Math.Pow(bau.DRadius, 2) - Math.Pow((bau.FgElod - bau.XNull), 2)) - bau.XNull - bau.FgElod; }
                    else { bau.DFRdcEn = bau.DFRdc0n * (1 - (bau.FgElod / bau.FRd)); }

                    // Statusangabe für zyklische Bemessung: Nd / NRdc,0n
                    bau.StatusFd = Math.Round(bau.FgEd / bau.DFRdcEn, 4);
                }
                // Statusangabe für monotone Last
                else { bau.StatusFd = Math.Round(bau.FgEd / bau.FRd, 4); }

                // Werte zu Eigenschaft hinzufügen
                if (factored) { evm.PryoutBetonausbrueche.Add(bau); } else { evm.PryoutBetonausbrueche_hef.Add(bau); }
            }

            // Ermittle die am stärksten ausgenutzte Querlastgruppe 
            int aktuellerHoechsterQuerwert = 0;

            if (factored)
            {
                for (int i = 0; i < evm.PryoutBetonausbrueche.Count(); i++)
                {
                    if (evm.PryoutBetonausbrueche[i].StatusFd > evm.PryoutBetonausbrueche[aktuellerHoechsterQuerwert].StatusFd)
                    {
                        aktuellerHoechsterQuerwert = i;
                    }
                }

                evm.MassgPryoutBetonausbruch = new Betonausbruch();
                evm.MassgPryoutBetonausbruch = evm.PryoutBetonausbrueche[aktuellerHoechsterQuerwert];
            }
            else
            {
                for (int i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                {
                    if (evm.PryoutBetonausbrueche_hef[i].StatusFd > evm.PryoutBetonausbrueche_hef[aktuellerHoechsterQuerwert].StatusFd)
                    {
                        aktuellerHoechsterQuerwert = i;
                    }
                }

                evm.MassgPryoutBetonausbruch_hef = new Betonausbruch();
                evm.MassgPryoutBetonausbruch_hef = evm.PryoutBetonausbrueche_hef[aktuellerHoechsterQuerwert];
            }
        }
    }
}
