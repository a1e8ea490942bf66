/*
 * The results of one load case (Einwirkungen.Ergebnis): utilisations, resistances, partial
 * factors and the governing failure cases. The load actions create one per case and the
 * calculation fills it (passed as ref ErgebnisViewModel evm); the report and the checks read it.
 * The per-anchor values (NEdi, StatusNdsi, VEdi, ...) are written by anchor index, so they are
 * made as long as MainWindow.mainViewModel.DuebelListe is when the result is created, and the
 * centroids and the point of the largest compression as (x, y) pairs. The Status...Text values
 * are the utilisations as the report prints them.
 */
using AnchorDesign.Backend;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AnchorDesign.View.ViewModels
{
    /// <summary>
    /// Only StatusMax and StatusMaxText raise PropertyChanged. Every other property here is a plain
    /// auto-property or a computed getter, so a binding to one of them shows a later write only
    /// when it reads the property again.
    /// </summary>
    public class ErgebnisViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor reads MainWindow.mainViewModel, so that static must already be set or
        /// the count read throws NullReferenceException. The per-anchor arrays get their length
        /// once here and cannot grow; only a new array assigned through a setter changes it. With 4
        /// anchors each array holds indexes 0 to 3, all 0.0, and writing index 4 after a fifth
        /// anchor is added throws IndexOutOfRangeException. With no anchors the arrays are empty,
        /// not null.
        /// </summary>
        public ErgebnisViewModel()
        {
            int anzahlAnker = MainWindow.mainViewModel.DuebelListe.Count;
            AlphaIdsi = new double[anzahlAnker];
            DNEdi = new double[anzahlAnker];
            DVEdi = new double[anzahlAnker];
            MRksi = new double[anzahlAnker];
            NEdi = new double[anzahlAnker];
            NElodi = new double[anzahlAnker];
            NRdpEn = new double[anzahlAnker];
            NRdsEn = new double[anzahlAnker];
            StatusIdsi = new double[anzahlAnker];
            StatusNdpi = new double[anzahlAnker];
            StatusNdsi = new double[anzahlAnker];
            StatusVdsi = new double[anzahlAnker];
            StatusVdsMi = new double[anzahlAnker];
            StatusVdsNi = new double[anzahlAnker];
            VEdi = new double[anzahlAnker];
            VElodi = new double[anzahlAnker];
            VRdsEn = new double[anzahlAnker];
            VRdsMi = new double[anzahlAnker];
            VResdi = new double[anzahlAnker];
            // Each pair starts at (0, 0) and carries no marker of whether it has been written, so
            // an untouched pair reads the same as a point at the origin.
            SchwerpunktDrucklast = new double[2];
            SchwerpunktZuglast = new double[2];
            Druckspannung_max_Koord_x = new double[2];
            // Only these two collections are created here. The List<Betonausbruch>,
            // List<FallBetonkantenbruch> and List<Herausziehen> properties and all the single
            // Massg... results are never created in this class, so they read null until assigned.
            lfEinwirkungen = new ObservableCollection<Einwirkungen>();
            MeldungenListe = new ObservableCollection<Meldungen>();
        }

        public double AlphaEqNc { get; set; }
        public double AlphaEqNp { get; set; }
        public double AlphaEqNs { get; set; }
        public double AlphaEqNsp { get; set; }
        public double AlphaEqVc { get; set; }
        public double AlphaEqVcpc { get; set; }
        public double AlphaEqVcpp { get; set; }
        public double AlphaEqVs { get; set; }
        public double AlphaGap { get; set; }
        public double AlphaH { get; set; }
        public double AlphaLim { get; set; }
        public int Anzahl_n1 { get; set; }
        public int AnzahlAnkerMF { get; set; }
        public int AnzQuerzugduebel { get; set; }
        public int AnzZugduebel { get; set; }
        /// <summary>
        /// This list is null until assigned because the constructor does not create it, so code
        /// that reads it has to handle null.
        /// </summary>
        public List<Betonausbruch> Betonausbrueche { get; set; }
        public List<Betonausbruch> Betonausbrueche_hef { get; set; }
        public List<Betonausbruch> BetonausbruecheEinzel { get; set; }
        public List<Betonausbruch> BetonausbruecheEinzel_hef { get; set; }
        public double Betondehnung_max { get; set; }
        public bool BoolCalcBiegung { get; set; }
        public string CalcMethTyp { get; set; }
        public double CcrNp { get; set; }
        public double CcrspText { get; set; }
        public double DBeta { get; set; }
        public double DDelta { get; set; }
        public double DeltaMax { get; set; }
        public double DeltaN { get; set; }
        public double DeltaSlope { get; set; }
        public double DeltaSum { get; set; }
        public double DeltaV { get; set; }
        public double DistanzZugDruckpunkt { get; set; }
        public double DRadius { get; set; }
        public bool DruckkraftSchwerpunktvorhanden { get; set; }
        public double Druckspannung_max { get; set; }
        public double DVfix { get; set; }
        /// <summary>
        /// These eight lists are independent properties. Filling FaelleBetonkantenbruchLinks, for
        /// example, does not touch FaelleBetonkantenbruchLinksBKB.
        /// </summary>
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchLinks { get; set; }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchLinksBKB { get; set; }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchOben { get; set; }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchObenBKB { get; set; }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchRechts { get; set; }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchRechtsBKB { get; set; }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchUnten { get; set; }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchUntenBKB { get; set; }
        public double Fck { get; set; }
        public double Fedlim { get; set; }
        /// <summary>
        /// These two start as empty strings rather than null, so they can be concatenated or
        /// printed before any message is written.
        /// </summary>
        public string FehlerTextQuerzug { get; set; } = "";
        public string FehlerTextZug { get; set; } = "";
        public double FgEd { get; set; }
        public double GammaC { get; set; }
        public double GammaMc { get; set; }
        public double GammaMcp { get; set; }
        public double GammaMcV { get; set; }
        public double GammaMp { get; set; }
        public double GammaMsfat { get; set; }
        public double GammaMsM { get; set; }
        public double GammaMsN { get; set; }
        public double GammaMsNfatn { get; set; }
        public double GammaMsp { get; set; }
        public double GammaMsV { get; set; }
        public double GammaMsVfatn { get; set; }
        public bool Gruppenversagen { get; set; }
        public double Hebelarm { get; set; }
        public double Hmin { get; set; }
        public double K1 { get; set; }
        public double K3 { get; set; }
        public double K7 { get; set; }
        public double K9 { get; set; }
        public List<Herausziehen> KombBetonausbrueche { get; set; }
        public List<Herausziehen> KombBetonausbrueche_hef { get; set; }
        public int LastfallID { get; set; }
        public int LastZyklus { get; set; }
        /// <summary>
        /// Replacing the collection through this setter raises no PropertyChanged, so a view bound
        /// to the old collection keeps showing it.
        /// </summary>
        public ObservableCollection<Einwirkungen> lfEinwirkungen { get; set; }
        public string LoadType { get; set; }
        public double M0Rks { get; set; }
        public Betonausbruch MassgBetonausbruch { get; set; }
        public Betonausbruch MassgBetonausbruch_hef { get; set; }
        public Betonausbruch MassgBetonausbruchEinzel { get; set; }
        public Betonausbruch MassgBetonausbruchEinzel_hef { get; set; }
        public Betonausbruch MassgBetonausbruchEinzelGesamt { get; set; }
        public Betonausbruch MassgBetonausbruchGesamt { get; set; }
        public Betonausbruch MassgBetonausbruchGruppeGesamt { get; set; }
        public Betonkantenbruch MassgBetonkantenbruchGesamt { get; set; }
        public int MassgDuebelNrIs { get; set; }
        public int MassgDuebelNrM { get; set; }
        public Betonkantenbruch MassgFallBetonkantenbruchLinks { get; set; }
        public Betonkantenbruch MassgFallBetonkantenbruchOben { get; set; }
        public Betonkantenbruch MassgFallBetonkantenbruchRechts { get; set; }
        public Betonkantenbruch MassgFallBetonkantenbruchUnten { get; set; }
        public int MassgFallLinks { get; set; }
        public int MassgFallOben { get; set; }
        public int MassgFallRechts { get; set; }
        public int MassgFallUnten { get; set; }
        public Herausziehen MassgKombBetonausbruch { get; set; }
        public Herausziehen MassgKombBetonausbruch_hef { get; set; }
        public Herausziehen MassgKombBetonausbruchGesamt { get; set; }
        public Betonausbruch MassgPryoutBetonausbruch { get; set; }
        public Betonausbruch MassgPryoutBetonausbruch_hef { get; set; }
        public Betonausbruch MassgPryoutBetonausbruchGesamt { get; set; }
        public Herausziehen MassgPryoutHerausziehen { get; set; }
        public Herausziehen MassgPryoutHerausziehen_hef { get; set; }
        public Herausziehen MassgPryoutHerausziehenGesamt { get; set; }
        public int MassgQuerZugNr { get; set; }
        public int MassgRand { get; set; }
        public Betonausbruch MassgSpalten1 { get; set; }
        public Betonausbruch MassgSpalten1_hef { get; set; }
        public Betonausbruch MassgSpalten2 { get; set; }
        public Betonausbruch MassgSpalten2_hef { get; set; }
        public Betonausbruch MassgSpaltenGesamt { get; set; }
        public int MassgZugNr { get; set; }
        public double MaxQuerlast { get; set; }
        public double MaxSchraegzuglast { get; set; }
        public double MaxStress { get; set; }
        public double MaxZuglast { get; set; }
        public int MaxZuglastStat { get; set; }
        /// <summary>
        /// The collection is created in the constructor, so messages can be added at once. Each Add
        /// raises the ObservableCollection's own CollectionChanged, but replacing the whole list
        /// through the setter notifies nothing.
        /// </summary>
        public ObservableCollection<Meldungen> MeldungenListe { get; set; }
        public double MRks { get; set; }
        public double N0Rkp { get; set; }
        public double N0Rks { get; set; }
        public double NgEd { get; set; }
        public double NmaxFlex { get; set; }
        public double NmaxRigid { get; set; }
        public double NminFlex { get; set; }
        public double NminRigid { get; set; }
        /// <summary>
        /// This is an int kept apart from the bool BoolCalcBiegung; setting one leaves the other
        /// unchanged.
        /// </summary>
        public int NoCalcBiegung { get; set; }
        public double NRdp { get; set; }
        public double NRdp0n { get; set; }
        public double NRds { get; set; }
        public double NRds0n { get; set; }
        public double NRkp { get; set; }
        public double NRks { get; set; }
        public double NullinieA { get; set; }
        public double NullinieB { get; set; }
        public List<Betonausbruch> PryoutBetonausbrueche { get; set; }
        public List<Betonausbruch> PryoutBetonausbrueche_hef { get; set; }
        public List<Herausziehen> PryoutHerausziehen { get; set; }
        public List<Herausziehen> PryoutHerausziehen_hef { get; set; }
        public double PsiC { get; set; }
        public double PsiFN { get; set; }
        public double PsiFV { get; set; }
        public double PsiSus { get; set; }
        public bool QuerkraefteVorhanden { get; set; }
        public double RedFactDeltaNeq { get; set; }
        public double RedFactDeltaVeq { get; set; }
        public double ScrNp { get; set; }
        public List<Betonausbruch> Spalten1 { get; set; }
        public List<Betonausbruch> Spalten1_hef { get; set; }
        public List<Betonausbruch> Spalten2 { get; set; }
        public List<Betonausbruch> Spalten2_hef { get; set; }
        /// <summary>
        /// Every Status... value starts at 0.0, which statusText prints as "0.0 %", not "-". Only a
        /// negative value prints as "-".
        /// </summary>
        public double StatusDeltaMax { get; set; }
        public double StatusDeltaSlope { get; set; }
        public double StatusDeltaSum { get; set; }
        public double StatusFgEd { get; set; }
        public double StatusFgEd_2kN { get; set; }
        public double StatusFgEd_3kN { get; set; }
        public double StatusIdc { get; set; }
        public double StatusIdc1 { get; set; }
        public double StatusIdc2 { get; set; }
        public double StatusIdMax { get; set; }
        public double StatusIds { get; set; }
        public double StatusNdc { get; set; }
        public double StatusNdMax { get; set; }
        public double StatusNdp { get; set; }
        public double StatusNds { get; set; }
        public double StatusNdsp { get; set; }
        public double StatusPlatteMax { get; set; }
        public double StatusSpannung { get; set; }
        public double StatusVdc { get; set; }
        public double StatusVdcp { get; set; }
        public double StatusVdMax { get; set; }
        public double StatusVds { get; set; }
        public double StatusVdsM { get; set; }
        public double StatusVdsN { get; set; }
        public double SummeDrucklast { get; set; }
        public double SummeZuglast { get; set; }
        public int SummeZuglastStat { get; set; }
        public double SumNRigid { get; set; }
        public double TauRkcr { get; set; }
        public double TauRkucr { get; set; }
        public double TfixminRed { get; set; }
        public double V0Rks { get; set; }
        public int Versagenstyp { get; set; }
        public double VRds { get; set; }
        public double VRds0n { get; set; }
        public double VRdsM { get; set; }
        public double VresM { get; set; }
        public double VRks { get; set; }
        public double VRksM { get; set; }
        public double VxgEd { get; set; }
        public double VygEd { get; set; }
        public double XNull { get; set; }
        public bool ZugkraefteVorhanden { get; set; }
        public bool ZugkraftSchwerpunktvorhanden { get; set; }

        // one value per anchor, by anchor index
        public double[] AlphaIdsi { get; set; }
        public double[] DNEdi { get; set; }
        public double[] DVEdi { get; set; }
        public double[] MRksi { get; set; }
        public double[] NEdi { get; set; }
        public double[] NElodi { get; set; }
        public double[] NRdpEn { get; set; }
        public double[] NRdsEn { get; set; }
        public double[] StatusIdsi { get; set; }
        public double[] StatusNdpi { get; set; }
        public double[] StatusNdsi { get; set; }
        public double[] StatusVdsi { get; set; }
        public double[] StatusVdsMi { get; set; }
        public double[] StatusVdsNi { get; set; }
        public double[] VEdi { get; set; }
        public double[] VElodi { get; set; }
        public double[] VRdsEn { get; set; }
        public double[] VRdsMi { get; set; }
        public double[] VResdi { get; set; }

        // [0] = x, [1] = y
        public double[] SchwerpunktDrucklast { get; set; }
        public double[] SchwerpunktZuglast { get; set; }
        public double[] Druckspannung_max_Koord_x { get; set; }

        /// <summary>
        /// statusMax starts at 0 while its text starts at "-". Before the first write StatusMaxText
        /// therefore shows "-", and after StatusMax = 0 it shows "0.0 %".
        /// </summary>
        double statusMax;
        string statusMaxText = "-";

        /// <summary>
        /// The largest utilisation of the case. Setting it also sets StatusMaxText to that value
        /// as the report prints it; Kontrolle sets the text to "-" afterwards for a case without
        /// a valid result.
        /// </summary>
        public double StatusMax
        {
            get { return statusMax; }
            set
            {
                // There is no comparison with the old value, so writing the same number again
                // still raises both notifications.
                statusMax = value;
                OnPropertyChanged();
                // This runs after StatusMax's own notification, so a listener sees the number
                // change before the text. Writing StatusMaxText later replaces only the text:
                // StatusMax = 0.853 gives "85.3 %", then StatusMaxText = "-" leaves statusMax at
                // 0.853.
                StatusMaxText = statusText(value);
            }
        }

        /// <summary>
        /// StatusMaxText is stored rather than computed, unlike the Status...Text getters below;
        /// that is what lets its text differ from StatusMax.
        /// </summary>
        public string StatusMaxText
        {
            get { return statusMaxText; }
            set
            {
                statusMaxText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The text is computed on every read from the current StatusFgEd. StatusFgEd raises no
        /// PropertyChanged, so a bound view shows a new value only when it reads this property
        /// again.
        /// </summary>
        public string StatusFgEdText
        {
            get { return statusText(StatusFgEd); }
        }

        /// <summary>
        /// Same scheme: StatusIdMax = -1 gives "-", and 0.5 gives "50.0 %".
        /// </summary>
        public string StatusIdMaxText
        {
            get { return statusText(StatusIdMax); }
        }

        public string StatusNdcText
        {
            get { return statusText(StatusNdc); }
        }

        /// <summary>
        /// Values above 1 are not capped, so StatusNdMax = 1.05 reads as "105.0 %".
        /// </summary>
        public string StatusNdMaxText
        {
            get { return statusText(StatusNdMax); }
        }

        public string StatusNdsText
        {
            get { return statusText(StatusNds); }
        }

        /// <summary>
        /// This is computed from StatusVdMax at read time, like the other text getters; nothing is
        /// cached between reads.
        /// </summary>
        public string StatusVdMaxText
        {
            get { return statusText(StatusVdMax); }
        }

        public string StatusVdsNText
        {
            get { return statusText(StatusVdsN); }
        }

        /// <summary>
        /// A utilisation as the report prints it ("0.0 %"); the calculation marks a check that
        /// does not apply with a negative value (-1), which gives "-".
        /// </summary>
        static string statusText(double status)
        {
            // Only values below zero turn into "-". Exactly 0 prints "0.0 %", and NaN is not below
            // zero, so it goes on to ToString.
            if (status < 0)
                return "-";
            return status.ToString("0.0 %");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the StatusMax setter raises
        /// "StatusMax" and the StatusMaxText setter raises "StatusMaxText" without a literal
        /// string.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscriber the event field is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
