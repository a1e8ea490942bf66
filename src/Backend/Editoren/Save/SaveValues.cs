/*
 * Takes a snapshot of the designer's inputs into plain public fields and writes the snapshot back.
 * speichereMVM reads the project data from the main view model and the design inputs from its
 * input view model. It copies the hole pattern, the load cases and each dowel's per-case loads
 * into the nested Lochbild and Lastfall records. ladeMVM reverses that path: it pushes the fields
 * back onto the same two view models in a fixed order, running the action classes that rebuild
 * dependent lists and positions between steps, and finally recreates the load cases and the dowel
 * list. Both methods share the two static view-model references, so MainWindow.mainViewModel has
 * to exist before the class is first touched.
 */
using AnchorDesign.Actions;
using AnchorDesign.Statics;
using AnchorDesign.View;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;

namespace AnchorDesign.Backend.Editoren.Save
{
    /// <summary>
    /// Holds one saved input state. The fields have no logic of their own: speichereMVM fills them
    /// and ladeMVM reads them back.
    /// </summary>
    public class SaveValues
    {
        //===Projektinfo===
        public string projektnr;
        public string bauvorhaben;
        public string bemerkung;
        public string ingBuero;
        public string bearbeiter;
        public string position;
        public string telefon;
        public string email;
        public string selectedDate;
        /// <summary>
        /// ladeMVM uses this Id as a position in AppStatics.BemessungsverfahrenDataList, so it must
        /// match that entry's index.
        /// </summary>
        public int selectedBemessungsverfahrenID;

        //Input//
        //Bemessungsverfahren//
        //Anker
        public bool chemisch;
        public bool mechanisch;
        public bool vorsteckmontage;
        public bool durchsteckmontage;
        public bool aussenGewinde;
        public bool innenGewinde;
        public bool ohneGewinde;
        public bool bolzenKopf;
        public bool schraubenKopf;
        public bool senkKopf;
        public bool propGerissen;
        public bool propUngerissen;
        public bool propSeismic;
        public bool propBrand;
        public bool propMehrfach;
        public bool propDynamic;

        /// <summary>
        /// Ids of the chosen anchor. stahlfestigkeitID and kopfformID hold -1 when nothing was
        /// selected. All four Ids are handed to AnkerAuswahlAction.LadeAnkerAuswahl on load.
        /// </summary>
        public int ankerID;
        public int ankermaterialID;
        public int stahlfestigkeitID;
        public int kopfformID;
        public int ankerdimensionID;
        public bool hefOptimiertChecked;
        public double hefText;

        //Beton
        public int selectedBetonzustand;
        /// <summary>
        /// Position in AppStatics.BetonfestigkeitDatalist. On load, the user's own value
        /// fckTextUser is restored ahead of it.
        /// </summary>
        public int selectedBetonfestigkeit;
        public double fckTextUser;
        //Randbedingungen
        public double randCxMinusText;
        public double randCxPlusText;
        public double randCyPlusText;
        public double randCyMinusText;
        /// <summary>
        /// A value of 4 turns the all-edges option on during loading; any other value turns it off
        /// before the single edge flags are applied.
        /// </summary>
        public int anzahlRaender;
        public bool randLinksChecked;
        public bool randRechtsChecked;
        public bool randObenChecked;
        public bool randUntenChecked;
        public double dickehText;
        public double langzeitText;
        public double kurzzeitText;

        //Bohren
        public int selectedBohrverfahren;
        public int selectedBohrlochart;

        //Montage
        public int selectedMontageart;

        //Bewehrung
        public int selectedSpaltbewehrung;
        public int selectedRandbewehrung;
        public int selectedFlaechenbewehrung;

        public double betondeckungText;

        //Geometrie//
        //Ankerplatte
        public int selectedAnkerPlatteID;
        /// <summary>
        /// The counts in x and y are written onto the group after AnkerGruppenAction has selected
        /// it, so they override what that action set.
        /// </summary>
        public int selectedAnkergruppeId;
        public int selectedAnkergruppeAnzSx;
        public int selectedAnkergruppeAnzSy;

        public double dimxText;
        public double dimyText;
        public double dimtText;
        /// <summary>
        /// On load, ladeMVM copies these into new collections and sums each one into SummeAchsX or
        /// SummeAchsY.
        /// </summary>
        public ObservableCollection<double> achsabstaende_sx;
        public ObservableCollection<double> achsabstaende_sy;

        //Schraubenposition
        public int anzAnker;
        public double durchmesserText;
        public double winkelUser;
        /// <summary>
        /// Only the value 2 makes ladeMVM restore rand_lxNegText and rand_lyPosText; with any other
        /// layout those saved edge values are not applied.
        /// </summary>
        public int selectedAnkeranordnung;
        public double rand_lxNegText;
        public double rand_lyPosText;

        //GL
        public bool dfUserChecked;
        /// <summary>
        /// On load, each User flag also sets its counterpart, DfWaehlbarChecked or DflFestChecked,
        /// to the opposite value.
        /// </summary>
        public bool dflUserChecked;
        public double dfTextUser;
        public double dflTextUser;
        public bool gapFilled;
        public bool gapRecChecked;
        public bool gapFilledChecked;
        public bool gapNotFilledChecked;
        public bool gapLLFilled;

        //Abstandsmontage
        public bool metallChecked;
        public bool nichtmetallChecked;

        //Profil
        public int selectedProfilreihe;
        /// <summary>
        /// Stored as the dimension's Bezeichnung text, not as an index. On load it is matched by
        /// exact string against the list that the profile series action fills.
        /// </summary>
        public string selectedProfildimension;
        public bool profilUserChecked;
        public double winkelProfilUser;
        public double userProfilhoehe;
        public double userProfilbreite;
        public double userProfilStegdicke;
        public double userProfilFlanschdicke;
        public double exzentricXText;
        public double exzentricYText;

        //Seismische Kategorie
        public int selectedSeismLeistungskatID;
        /// <summary>
        /// selectedSeismLeistungskatID is one-based: 0 is read as 1 and list position id - 1 is
        /// used. selectedSeismVerschiebungID is a direct list position.
        /// </summary>
        public int selectedSeismVerschiebungID;
        public double deltaNtext;
        public double deltaVtext;

        //Brandschutz
        public int selectedFwsId;
        /// <summary>
        /// selectedFwsId follows the same one-based rule as the seismic category, while
        /// selectedBrandEinseitigID is a direct position.
        /// </summary>
        public int selectedBrandEinseitigID;

        //Wechselbeanspruchungen
        public int userAnzahlLastwechsel;
        /// <summary>
        /// The load-cycle count and the unknown flag are saved and restored as given, without
        /// checking one against the other.
        /// </summary>
        public bool lWunbekannt;

        //Nutzungsdauer
        public bool years100ButtonChecked;

        //Redundante Verankerung
        public int selectedRedundantLimitID;
        /// <summary>
        /// When the redundant limit Id is 0, both values are forced to 4 and 3 on save and on load
        /// instead of the user's entries.
        /// </summary>
        public int userAnzahln1Text;
        public double userFedlimText;

        //Abstandsmontage
        public int abstandsmontageSelectedItemId;
        /// <summary>
        /// The item Id above is a position in either the metal or the non-metal list, chosen on
        /// load by metallChecked, so one number serves both lists.
        /// </summary>
        public bool bedingung6223Checked;
        public double moertelFestigkeitText;
        public double abstandEText;
        public double alphaText;

        //Einwirkungen
        public int selectedEinwirkungenID;
        /// <summary>
        /// Saved load cases in the view model's order. selectedEinwirkungenID names the selected
        /// case and is compared with Lastfall.Id on load.
        /// </summary>
        public ObservableCollection<Lastfall> einwirkungenListe;
        /// <summary>
        /// One load case. Which force fields carry data depends on SelectedEinwirkungId: type 3
        /// fills only the Min and Max sets, every other type fills only the plain Nzd to Myd set,
        /// and the unused set stays 0.
        /// </summary>
        public class Lastfall
        {
            public int Id;
            public double Nzd;
            public double Vxd;
            public double Vyd;
            public double Mzd;
            public double Mxd;
            public double Myd;

            public double NzdMin;
            public double VxdMin;
            public double VydMin;
            public double MzdMin;
            public double MxdMin;
            public double MydMin;

            public double NzdMax;
            public double VxdMax;
            public double VydMax;
            public double MzdMax;
            public double MxdMax;
            public double MydMax;

            public double Alphasus;

            /// <summary>
            /// SelectedEinwirkungId chooses the constructor used on load and the type button to
            /// check (0 to 3). SelectedEinwirkungAnkerId and KombiName are passed through to the
            /// rebuilt case.
            /// </summary>
            public int SelectedEinwirkungId;
            public int SelectedEinwirkungAnkerId;
            public string KombiName;

            /// <summary>
            /// User tension and compression resultants with their positions. They are set on each
            /// case after it is rebuilt.
            /// </summary>
            public double UserZuglast;
            public double UserZx;
            public double UserZy;
            public double UserDrucklast;
            public double UserDx;
            public double UserDy;

            /// <summary>
            /// Loads of each dowel for this case, one entry per dowel in the order of
            /// mvm.DuebelListe; on load, the list position serves as the dowel number.
            /// </summary>
            public ObservableCollection<EinwirkungDuebel> Duebellast;
        }

        //Lochbild
        public ObservableCollection<Lochbild> lochbildListe;
        /// <summary>
        /// One hole of the anchor group: the plate hole and the slot, each with its width, height
        /// and round flag, plus the position and the axis indices.
        /// </summary>
        public class Lochbild
        {
            public double ApLochBreite;
            public double ApLochHoehe;
            public bool ApLochRund;

            public double LangLochBreite;
            public double LangLochHoehe;
            public bool LangLochRund;

            public double X;
            public double Y;
            public int AchsY;
            public int AchsX;
        }

        //viewModels
        static MainViewModel mvm = MainWindow.mainViewModel;
        /// <summary>
        /// Both references are read once, when the class is first used, and are shared by every
        /// instance; ivm is the input view model of that same main view model.
        /// </summary>
        static InputViewModel ivm = mvm.InputViewModel;

        public SaveValues()
        {

        }

        /// <summary>
        /// Speichert die Werte der gewünschten Vorbereitungsklasse
        /// </summary>
        public void speichereMVM()
        {
            // Selected items are stored by Id. Every Selected property read here must be non-null,
            // except the anchor strength and head form, because only those two are checked.
            projektnr = mvm.Projektnr;
            bauvorhaben = mvm.Bauvorhaben;
            bemerkung = mvm.Bemerkung;
            ingBuero = mvm.IngBuero;
            bearbeiter = mvm.Bearbeiter;
            position = mvm.Position;
            telefon = mvm.Telefon;
            email = mvm.Email;
            selectedDate = mvm.SelectedDate;

            selectedBemessungsverfahrenID = ivm.SelectedBemessungsverfahren.Id;


            chemisch = ivm.ChemieAnkerListe;
            mechanisch = ivm.MechanischeAnkerListe;
            vorsteckmontage = ivm.VorsteckAnkerListe;
            durchsteckmontage = ivm.DurchsteckAnkerListe;
            aussenGewinde = ivm.AussenGewindeAnkerListe;
            innenGewinde = ivm.InnenGewindeAnkerListe;
            ohneGewinde = ivm.OhneGewindeAnkerListe;
            bolzenKopf = ivm.BolzenkopfAnkerListe;
            schraubenKopf = ivm.SchraubenkopfAnkerListe;
            senkKopf = ivm.SenkkopfAnkerListe;
            propGerissen = ivm.PropGerissenAnkerListe;
            propUngerissen = ivm.PropUngerissenAnkerListe;
            propSeismic = ivm.PropSeismicAnkerListe;
            propBrand = ivm.PropBrandAnkerListe;
            propMehrfach = ivm.PropMehrfachAnkerListe;
            propDynamic = ivm.PropDynamicAnkerListe;

            ankerID = ivm.SelectedAnchorType.AnkerID;
            ankermaterialID = ivm.SelectedAnchorMaterial.AnkermaterialID;
            // A missing strength or head form is saved as -1 instead of being dereferenced.
            if (ivm.SelectedAnchorStrength == null)
            {
                stahlfestigkeitID = -1;
            }
            else
            {
                stahlfestigkeitID = ivm.SelectedAnchorStrength.StahlfestigkeitID;
            }
            if (ivm.SelectedKopfform == null)
            {
                kopfformID = -1;
            }
            else
            {
                kopfformID = ivm.SelectedKopfform.KopfformID;
            }
            ankerdimensionID = ivm.SelectedAnchorDimension.AnkerdimensionID;
            hefOptimiertChecked = ivm.HefOptimiertChecked;
            hefText = ivm.HefText;

            selectedBetonzustand = ivm.SelectedBetonZustand.Id;

            selectedBetonfestigkeit = ivm.SelectedBetonfestigkeit.Id;
            fckTextUser = ivm.FckTextboxText;

            randCxMinusText = ivm.RandCxMinusText;
            randCxPlusText = ivm.RandCxPlusText;
            randCyPlusText = ivm.RandCyPlusText;
            randCyMinusText = ivm.RandCyMinusText;
            anzahlRaender = ivm.AnzahlRaender;
            randLinksChecked = ivm.RandLinksChecked;
            randRechtsChecked = ivm.RandRechtsChecked;
            randObenChecked = ivm.RandObenChecked;
            randUntenChecked = ivm.RandUntenChecked;

            dickehText = ivm.DickehText;
            langzeitText = ivm.LangzeitText;
            kurzzeitText = ivm.KurzzeitText;

            selectedBohrverfahren = ivm.SelectedBohrverfahren.Id;
            selectedBohrlochart = ivm.SelectedBohrlochart.Id;

            selectedMontageart = ivm.SelectedMontageart.Id;

            selectedSpaltbewehrung = ivm.SelectedSpaltbewehrung.Id;
            selectedRandbewehrung = ivm.SelectedRandbewehrung.Id;
            selectedFlaechenbewehrung = ivm.SelectedFlaechenbewehrung.Id;

            betondeckungText = ivm.BetondeckungText;

            selectedAnkerPlatteID = ivm.SelectedAnkerPlatte.Id;
            selectedAnkergruppeId = ivm.SelectedAnkerGruppe.ID;
            selectedAnkergruppeAnzSx = ivm.SelectedAnkerGruppe.AnzSx;
            selectedAnkergruppeAnzSy = ivm.SelectedAnkerGruppe.AnzSy;

            // Each hole's values are copied into a new Lochbild, so the saved list does not share
            // hole objects with the group.
            ObservableCollection<Lochbild> loecher = new ObservableCollection<Lochbild>();
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count(); i++)
            {
                Lochbild lb = new Lochbild();
                lb.ApLochBreite = ivm.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite;
                lb.ApLochHoehe = ivm.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe;
                lb.ApLochRund = ivm.SelectedAnkerGruppe.Loecher[i].ApLoch.Rund;
                lb.LangLochBreite = ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Breite;
                lb.LangLochHoehe = ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Hoehe;
                lb.LangLochRund = ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Rund;
                lb.X = ivm.SelectedAnkerGruppe.Loecher[i].X;
                lb.Y = ivm.SelectedAnkerGruppe.Loecher[i].Y;
                lb.AchsX = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
                lb.AchsY = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;
                loecher.Add(lb);
            }
            lochbildListe = loecher;

            dimxText = ivm.DimxText;
            dimyText = ivm.DimyText;
            dimtText = ivm.DimtText;
            // These lists are stored as the view model returns them; ladeMVM builds fresh
            // collections from them.
            achsabstaende_sx = ivm.Achsabstaende_sx;
            achsabstaende_sy = ivm.Achsabstaende_sy;

            anzAnker = ivm.AnzAnker;
            durchmesserText = ivm.DurchmesserText;
            winkelUser = ivm.WinkelUser;
            selectedAnkeranordnung = ivm.SelectedAnkeranordnung;
            rand_lxNegText = ivm.Rand_lxNegText;
            rand_lyPosText = ivm.Rand_lyPosText;

            dfUserChecked = ivm.DfUserChecked;
            dflUserChecked = ivm.DflUserChecked;
            dfTextUser = ivm.User_dfText;
            dflTextUser = ivm.User_dflText;
            gapRecChecked = ivm.GapRecChecked;
            gapFilledChecked = ivm.GapFilledChecked;
            gapNotFilledChecked = ivm.GapNotFilledChecked;
            gapFilled = ivm.GapFilled;
            gapLLFilled = ivm.GapLLfilled;

            metallChecked = ivm.MetallChecked;
            nichtmetallChecked = ivm.NichtmetallChecked;

            selectedProfilreihe = ivm.SelectedProfilreihe.Id;
            selectedProfildimension = ivm.SelectedProfildimension.Bezeichnung;
            profilUserChecked = ivm.ProfilUserChecked;
            winkelProfilUser = ivm.WinkelProfilUser;
            userProfilhoehe = ivm.UserProfilhoehe;
            userProfilbreite = ivm.UserProfilbreite;
            userProfilStegdicke = ivm.UserProfilStegdicke;
            userProfilFlanschdicke = ivm.UserProfilFlanschdicke;
            selectedSeismLeistungskatID = ivm.SelectedSeismLeistungskat.Id;
            selectedSeismVerschiebungID = ivm.SelectedSeismVerschiebung.Id;
            deltaNtext = ivm.DeltaNText;
            deltaVtext = ivm.DeltaVText;

            selectedFwsId = ivm.SelectedFws.Id;
            selectedBrandEinseitigID = ivm.SelectedBrandEinseitig.Id;
            userAnzahlLastwechsel = ivm.UserAnzahlLastwechsel;
            lWunbekannt = ivm.LastZyklenUnbekanntChecked;
            exzentricXText = ivm.ExzentricXText;
            exzentricYText = ivm.ExzentricYText;

            years100ButtonChecked = ivm.Jahre100ButtonChecked;
            selectedRedundantLimitID = ivm.SelectedRedundantLimit.Id;
            // With limit Id 0, the fixed values 4 and 3 are saved instead of the text boxes; for
            // example, a user entry of 6 is dropped and 4 is stored.
            if (selectedRedundantLimitID == 0)
            {
                userAnzahln1Text = 4;
                userFedlimText = 3;
            }
            else
            {
                userAnzahln1Text = ivm.UserAnzahln1Text;
                userFedlimText = ivm.UserFedlimText;
            }

            abstandsmontageSelectedItemId = ivm.AbstandsmontageSelectedItem.ID;
            bedingung6223Checked = ivm.Bedingung6223Checked;
            moertelFestigkeitText = ivm.MoertelFestigkeitText;
            abstandEText = ivm.AbstandEText;
            alphaText = ivm.AlphaText;

            // Each load case becomes a Lastfall. The case's own Id is kept so that
            // selectedEinwirkungenID and the dowel loads can be matched to it.
            ObservableCollection<Lastfall> einwirkungsListe = new ObservableCollection<Lastfall>();
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                Lastfall lf = new Lastfall();
                lf.Id = ivm.EinwirkungenListe[i].Id;
                // Type 3 keeps a Min and a Max value per component, while other types keep one
                // value each, so a type 3 case saved here has Nzd to Myd at 0.
                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                {
                    lf.NzdMin = ivm.EinwirkungenListe[i].NzdMin;
                    lf.VxdMin = ivm.EinwirkungenListe[i].VxdMin;
                    lf.VydMin = ivm.EinwirkungenListe[i].VydMin;
                    lf.MzdMin = ivm.EinwirkungenListe[i].MzdMin;
                    lf.MxdMin = ivm.EinwirkungenListe[i].MxdMin;
                    lf.MydMin = ivm.EinwirkungenListe[i].MydMin;

                    lf.NzdMax = ivm.EinwirkungenListe[i].NzdMax;
                    lf.VxdMax = ivm.EinwirkungenListe[i].VxdMax;
                    lf.VydMax = ivm.EinwirkungenListe[i].VydMax;
                    lf.MzdMax = ivm.EinwirkungenListe[i].MzdMax;
                    lf.MxdMax = ivm.EinwirkungenListe[i].MxdMax;
                    lf.MydMax= ivm.EinwirkungenListe[i].MydMax;
                }
                else
                {
                    lf.Nzd = ivm.EinwirkungenListe[i].Nzd;
                    lf.Vxd = ivm.EinwirkungenListe[i].Vxd;
                    lf.Vyd = ivm.EinwirkungenListe[i].Vyd;
                    lf.Mzd = ivm.EinwirkungenListe[i].Mzd;
                    lf.Mxd = ivm.EinwirkungenListe[i].Mxd;
                    lf.Myd = ivm.EinwirkungenListe[i].Myd;
                }
                lf.Alphasus = ivm.EinwirkungenListe[i].AlphaSus;

                lf.SelectedEinwirkungId = ivm.EinwirkungenListe[i].SelectedEinwirkung.Id;
                lf.SelectedEinwirkungAnkerId = ivm.EinwirkungenListe[i].SelectedEinwirkungAnker.Id;
                lf.KombiName = ivm.EinwirkungenListe[i].KombiName;

                lf.UserZuglast = ivm.EinwirkungenListe[i].UserZuglast;
                lf.UserZx = ivm.EinwirkungenListe[i].UserZx;
                lf.UserZy = ivm.EinwirkungenListe[i].UserZy;
                lf.UserDrucklast = ivm.EinwirkungenListe[i].UserDrucklast;
                lf.UserDx = ivm.EinwirkungenListe[i].UserDx;
                lf.UserDy = ivm.EinwirkungenListe[i].UserDy;

                // One EinwirkungDuebel is made per dowel, looked up by the case Id. Only Nzd, Vxd,
                // Vyd and Vresd are kept; the remaining constructor arguments are passed as 0.
                lf.Duebellast = new ObservableCollection<EinwirkungDuebel>();
                for (int j = 0; j < mvm.DuebelListe.Count(); j++)
                {
                    // the constructor, not the Nzd setter, which would clear the resultants of the selected case
                    EinwirkungDuebel el = new EinwirkungDuebel(0, mvm.DuebelListe[j].GetEinwirkungDuebelByID(ivm.EinwirkungenListe[i].Id).Nzd,
                        mvm.DuebelListe[j].GetEinwirkungDuebelByID(ivm.EinwirkungenListe[i].Id).Vxd,
                        mvm.DuebelListe[j].GetEinwirkungDuebelByID(ivm.EinwirkungenListe[i].Id).Vyd,
                        mvm.DuebelListe[j].GetEinwirkungDuebelByID(ivm.EinwirkungenListe[i].Id).Vresd, 0, 0, 0, 0, 0);
                    lf.Duebellast.Add(el);
                }
                einwirkungsListe.Add(lf);
            }

            einwirkungenListe = einwirkungsListe;
            // This stores the Id of the selected case, not its position in the list.
            selectedEinwirkungenID = ivm.SelectedEinwirkungen.Id;
        }

        /// <summary>
        /// Lädt die in den aktuellen Save gespeichterten auf die entsprechenden Vorbereitungsklassen
        /// </summary>
        public void ladeMVM()
        {
            // The order of the following steps matters. Selections that rebuild lists (design
            // method, anchor list, profile series, anchor group) are applied and their actions run
            // before the values that depend on them. LadevorgangAktiv stays true until every value
            // is in place and is cleared just before VerankerungstiefeAction runs.
            mvm.LadevorgangAktiv = true;
            // The deviation indicator is hidden at the start of every load.
            mvm.LokaleDatenAbweichung = Visibility.Hidden;

            mvm.Projektnr = projektnr;
            mvm.Bauvorhaben = bauvorhaben;
            mvm.Bemerkung = bemerkung;
            mvm.IngBuero = ingBuero;
            mvm.Bearbeiter = bearbeiter;
            mvm.Position = position;
            mvm.Telefon = telefon;
            mvm.Email = email;
            mvm.SelectedDate = selectedDate;

            //Bemessungsverfahren
            ivm.SelectedBemessungsverfahren = AppStatics.BemessungsverfahrenDataList.ElementAt(selectedBemessungsverfahrenID);
            // CalcMethodAction runs right after the method is set, ahead of the anchor filter
            // flags and selections that follow.
            new CalcMethodAction().Execute(null);

            //Anker
            ivm.ChemieAnkerListe = chemisch;
            ivm.MechanischeAnkerListe = mechanisch;
            ivm.VorsteckAnkerListe = vorsteckmontage;
            ivm.DurchsteckAnkerListe = durchsteckmontage;
            ivm.AussenGewindeAnkerListe = aussenGewinde;
            ivm.InnenGewindeAnkerListe = innenGewinde;
            ivm.OhneGewindeAnkerListe = ohneGewinde;
            ivm.BolzenkopfAnkerListe = bolzenKopf;
            ivm.SchraubenkopfAnkerListe = schraubenKopf;
            ivm.SenkkopfAnkerListe = senkKopf;
            ivm.PropGerissenAnkerListe = propGerissen;
            ivm.PropUngerissenAnkerListe = propUngerissen;
            ivm.PropSeismicAnkerListe = propSeismic;
            ivm.PropBrandAnkerListe = propBrand;
            ivm.PropMehrfachAnkerListe = propMehrfach;
            ivm.PropDynamicAnkerListe = propDynamic;

            //hef,optimiert
            ivm.HefOptimiertChecked = hefOptimiertChecked; //Muss vor HefText gesetzt werden
            ivm.HefText = hefText;

            //Auswahl
            new AnkerListeAction().LadeAnkerListe(ankerID);
            // The anchor list is loaded for the saved anchor type first, then material, strength,
            // head form and dimension are chosen from it. A -1 saved for a missing strength or
            // head form is passed through unchanged.
            new AnkerAuswahlAction().LadeAnkerAuswahl(ankermaterialID, stahlfestigkeitID, kopfformID, ankerdimensionID);

            //Beton
            ivm.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(selectedBetonzustand);

            ivm.FckTextboxText = fckTextUser; //Muss vor selectedBetonfestigkeit gesetzt werden
            // Every ElementAt here and below treats the saved Id as a position in the static list,
            // and an Id past the end of the list throws ArgumentOutOfRangeException.
            ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(selectedBetonfestigkeit);

            //Randbedingungen
            ivm.RandCxMinusText = randCxMinusText;
            ivm.RandCxPlusText = randCxPlusText;
            ivm.RandCyPlusText = randCyPlusText;
            ivm.RandCyMinusText = randCyMinusText;
            ivm.AnzahlRaender = anzahlRaender;
            // For example, anzahlRaender 4 checks all edges and 2 clears the all-edges box. The
            // randAlle action runs in either case before the four single flags and their actions.
            if (anzahlRaender == 4)
            {
                ivm.RandAlleChecked = true;
            }
            else
            {
                ivm.RandAlleChecked = false;
            }
            new RaenderAction().Execute("randAlle");
            ivm.RandLinksChecked = randLinksChecked;
            ivm.RandRechtsChecked = randRechtsChecked;
            ivm.RandObenChecked = randObenChecked;
            ivm.RandUntenChecked = randUntenChecked;
            // Each edge action runs after all four flags are set, so every action sees the
            // complete restored edge state.
            new RaenderAction().Execute("randLinks");
            new RaenderAction().Execute("randRechts");
            new RaenderAction().Execute("randOben");
            new RaenderAction().Execute("randUnten");
            ivm.DickehText = dickehText;

            ivm.LangzeitText = langzeitText;
            ivm.KurzzeitText = kurzzeitText;

            //Bohren
            ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(selectedBohrverfahren);
            ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(selectedBohrlochart);

            //Montage
            ivm.SelectedMontageart = AppStatics.MontageartDataList.ElementAt(selectedMontageart);

            //Bewehrung
            ivm.SelectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(selectedSpaltbewehrung);
            ivm.SelectedRandbewehrung = AppStatics.RandbewehrungDataList.ElementAt(selectedRandbewehrung);
            ivm.SelectedFlaechenbewehrung = AppStatics.FlaechenbewehrungDataList.ElementAt(selectedFlaechenbewehrung);
            ivm.BetondeckungText = betondeckungText;

            //Geometrie//
            //Ankerplattenform
            new AnkerplattenformAction().Execute(selectedAnkerPlatteID);

            //Ankergruppe
            new AnkerGruppenAction().Execute(selectedAnkergruppeId);
            ivm.SelectedAnkerGruppe.AnzSx = selectedAnkergruppeAnzSx;
            ivm.SelectedAnkerGruppe.AnzSy = selectedAnkergruppeAnzSy;
            // The group's holes are replaced by the saved ones. The slot textbox is collapsed
            // first and shown again as soon as a loaded hole has a slot that is not round.
            ivm.SelectedAnkerGruppe.Loecher.Clear();
            mvm.LanglochTbVisible = Visibility.Collapsed;
            for (int i = 0; i < lochbildListe.Count(); i++)
            {
                // Loch takes the Y axis index before the X one, the reverse of the Lochbild field
                // order.
                ivm.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(lochbildListe[i].ApLochBreite, lochbildListe[i].ApLochHoehe, lochbildListe[i].ApLochRund),
                    new LochDim(lochbildListe[i].LangLochBreite, lochbildListe[i].LangLochHoehe, lochbildListe[i].LangLochRund)
                    , null, lochbildListe[i].X, lochbildListe[i].Y, lochbildListe[i].AchsY, lochbildListe[i].AchsX));
                // For example, holes whose slots have Rund true, false, true leave the textbox
                // visible, because the second hole switches it on.
                if (ivm.SelectedAnkerGruppe.Loecher.Last().LangLoch.Rund == false)
                {
                    mvm.LanglochTbVisible = Visibility.Visible;
                }
            }

            //Achsabstände
            ivm.Achsabstaende_sx = new ObservableCollection<double>(achsabstaende_sx);

            // SummeAchsX is reset and rebuilt as the sum of the x spacings, so 100 and 150 give
            // 250; the y sum below works the same way.
            MainWindow.mainViewModel.SummeAchsX = 0;
            for(int i = 0; i < ivm.Achsabstaende_sx.Count; i++)
            {
                MainWindow.mainViewModel.SummeAchsX = MainWindow.mainViewModel.SummeAchsX + ivm.Achsabstaende_sx[i];
            }

            ivm.Achsabstaende_sy = new ObservableCollection<double>(achsabstaende_sy);

            MainWindow.mainViewModel.SummeAchsY = 0;
            for (int i = 0; i < ivm.Achsabstaende_sy.Count; i++)
            {
                MainWindow.mainViewModel.SummeAchsY = MainWindow.mainViewModel.SummeAchsY + ivm.Achsabstaende_sy[i];
            }

            //Dims
            ivm.DimxText = dimxText;
            ivm.DimyText = dimyText;
            ivm.DimtText = dimtText;
            // For plate Ids 20000 and 60000, the radius is half the saved x dimension, so dimx 300
            // gives 150.
            if (ivm.SelectedAnkerPlatte.Id == 20000 || ivm.SelectedAnkerPlatte.Id == 60000)
            {
                ivm.SelectedAnkerPlatte.PlattenRadius = dimxText / 2;
            }

            //Schraubenposition
            ivm.AnzAnker = anzAnker;
            ivm.DurchmesserText = durchmesserText;
            ivm.WinkelUser = winkelUser;
            ivm.SelectedAnkeranordnung = selectedAnkeranordnung;
            if (selectedAnkeranordnung == 2)
            {
                ivm.Rand_lxNegText = rand_lxNegText;
                ivm.Rand_lyPosText = rand_lyPosText;
            }
            // Positions are recomputed in x and y after the count, diameter, angle and layout are
            // set, and then both automatic edge flags are turned off.
            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");
            mvm.Randlx_auto = false;
            mvm.Randly_auto = false;

            //GL
            ivm.DfUserChecked = dfUserChecked;
            ivm.DfWaehlbarChecked = !dfUserChecked;
            ivm.DflUserChecked = dflUserChecked;
            ivm.DflFestChecked = !dflUserChecked;
            ivm.User_dfText = dfTextUser;
            ivm.User_dflText = dflTextUser;
            ivm.GapRecChecked = gapRecChecked;
            ivm.GapFilledChecked = gapFilledChecked;
            ivm.GapNotFilledChecked = gapNotFilledChecked;
            ivm.GapFilled = gapFilled;
            ivm.GapLLfilled = gapLLFilled;

            //Abstandsmontage
            ivm.MetallChecked = metallChecked;
            ivm.NichtmetallChecked = nichtmetallChecked;
            // The material action runs once both flags are set, before the spacing item is chosen
            // further down.
            new AbstandsmontageAction().Execute("Material");

            //Profil
            if (selectedProfilreihe == 0)  // 0 war immer die Reihe "Benutzerdefiniert"; jetzt heißt 0 einfach nichts.
            {
                selectedProfilreihe = 1000;
            }
            // ProfilreiheAction fills ivm.Profildimensionen for the series. The search below then
            // picks the dimension whose Bezeichnung equals the saved text, and changes nothing if
            // none matches.
            new ProfilreiheAction().Execute(selectedProfilreihe);
            ivm.ProfilUserChecked = profilUserChecked;
            if (profilUserChecked == false)
            {
                for(int i = 0; i < MainWindow.mainViewModel.InputViewModel.Profildimensionen.Count; i++)
                {
                    if(selectedProfildimension == ivm.Profildimensionen[i].Bezeichnung)
                    {
                        ivm.SelectedProfildimension = ivm.Profildimensionen[i];
                        break;
                    }
                }
            }
            ivm.WinkelProfilUser = winkelProfilUser;
            ivm.UserProfilhoehe = userProfilhoehe;
            ivm.UserProfilbreite = userProfilbreite;
            ivm.UserProfilStegdicke = userProfilStegdicke;
            ivm.UserProfilFlanschdicke = userProfilFlanschdicke;

            //Seismische Kategorie
            if (selectedSeismLeistungskatID == 0) //If-Abfrage für die neue Sig-Datei mit einem neuen neutralen 'Keine' Eintrag (05.12.2018)
            {
                selectedSeismLeistungskatID = 1;
            }
            // For example, a saved category Id of 3 selects position 2, while 0 and 1 both select
            // position 0.
            ivm.SelectedSeismLeistungskat = AppStatics.SeismLeistungskatDataList.ElementAt(selectedSeismLeistungskatID - 1);
            ivm.SelectedSeismVerschiebung = AppStatics.SeismVerschiebungDataList.ElementAt(selectedSeismVerschiebungID);
            ivm.DeltaNText = deltaNtext;
            ivm.DeltaVText = deltaVtext;

            //Brandschutz
            if(selectedFwsId == 0) //If-Abfrage für die neue Sig-Datei mit einem neuen neutralen 'Keine' Eintrag (05.12.2018)
            {
                selectedFwsId = 1;
            }
            ivm.SelectedFws = AppStatics.FwsDataList.ElementAt(selectedFwsId - 1);
            ivm.SelectedBrandEinseitig = AppStatics.BrandEinseitigDataList.ElementAt(selectedBrandEinseitigID);

            //Wechselbeanspruchungen
            ivm.UserAnzahlLastwechsel = userAnzahlLastwechsel;
            ivm.LastZyklenUnbekanntChecked = lWunbekannt;

            ivm.ExzentricXText = exzentricXText;
            ivm.ExzentricYText = exzentricYText;
            //Nutzungsdauer
            ivm.Years100ButtonChecked = years100ButtonChecked;
            // All three service-life flags are set, so exactly one of the 100 and 50 year buttons
            // is on.
            ivm.Years50ButtonChecked = !years100ButtonChecked;
            ivm.Jahre100ButtonChecked = years100ButtonChecked;

            //Redundante Verankerung
            ivm.SelectedRedundantLimit = AppStatics.RedundanteLimitsDataList.ElementAt(selectedRedundantLimitID);
            if (ivm.SelectedRedundantLimit.Id == 0) //Bei Redundante Limits ausgeschaltet; userAnzahl... wird auf Standardwerte gesetzt (z.B. für den Fall, dass 
                                                    //  ein älterer Stand geladen wird und der Quasihebel bereits auf 'ausgeschaltet' steht
            {
                ivm.UserAnzahln1Text = 4;
                ivm.UserFedlimText = 3;
            }
            else
            {
                ivm.UserAnzahln1Text = userAnzahln1Text;
                ivm.UserFedlimText = userFedlimText;
            }

            //Wft,red für die Seismik; wir setzen moment Null, falls seismik ausgewählt ist
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                // This changes the saved records before the cases are rebuilt below, so only the
                // plain moments become 0; the Min and Max moments of type 3 cases are kept.
                for (int i = 0; i < einwirkungenListe.Count(); i++)
                {
                    einwirkungenListe[i].Mxd = 0;
                    einwirkungenListe[i].Myd = 0;
                    einwirkungenListe[i].Mzd = 0;
                }
            }

            //Abstandsmontage
            if (ivm.MetallChecked == true)
            {
                ivm.AbstandsmontageSelectedItem = mvm.AbstandsmontageDataList.ElementAt(abstandsmontageSelectedItemId);
            }
            else
            {
                ivm.AbstandsmontageSelectedItem = mvm.AbstandsmontageNichtmetallDataList.ElementAt(abstandsmontageSelectedItemId);
            }

            // Both list selections receive the same item, whichever list it came from, before the
            // Selection action runs.
            ivm.AbstandsmontageDataListSelectedItem = ivm.AbstandsmontageSelectedItem;
            ivm.AbstandsmontageNichtmetallDataListSelectedItem = ivm.AbstandsmontageSelectedItem;

            ivm.Bedingung6223Checked = bedingung6223Checked;
            ivm.MoertelFestigkeitText = moertelFestigkeitText;
            ivm.AbstandEText = abstandEText;
            ivm.AlphaText = alphaText;

            new AbstandsmontageAction().Execute("Selection");

            //Einwirkungen
            ivm.EinwirkungenListe.Clear();
            // The existing cases are removed and Einwirkungen.resetIDs runs before any case is
            // recreated. The four type buttons are cleared, so only types found in the saved cases
            // switch them on again.
            Einwirkungen.resetIDs();
            MainWindow.mainViewModel.StatischBtChecked = false;
            MainWindow.mainViewModel.SeismischBtChecked = false;
            MainWindow.mainViewModel.BrandBtChecked = false;
            MainWindow.mainViewModel.DynaBtChecked = false;
            for (int i = 0; i < einwirkungenListe.Count(); i++)
            {
                if (einwirkungenListe[i].SelectedEinwirkungId == 3)
                {
                    // Type 3 cases use the constructor with Min and Max sets. Both constructors
                    // receive the moments in the order Mx, My, Mz.
                    ivm.EinwirkungenListe.Add(new Einwirkungen(einwirkungenListe[i].NzdMin, einwirkungenListe[i].VxdMin, einwirkungenListe[i].VydMin, einwirkungenListe[i].MxdMin, einwirkungenListe[i].MydMin, einwirkungenListe[i].MzdMin, einwirkungenListe[i].NzdMax, einwirkungenListe[i].VxdMax, einwirkungenListe[i].VydMax, einwirkungenListe[i].MxdMax, einwirkungenListe[i].MydMax, einwirkungenListe[i].MzdMax, einwirkungenListe[i].Alphasus, einwirkungenListe[i].SelectedEinwirkungId, einwirkungenListe[i].KombiName, false, einwirkungenListe[i].SelectedEinwirkungAnkerId));
                }
                else
                {
                    ivm.EinwirkungenListe.Add(new Einwirkungen(einwirkungenListe[i].Nzd, einwirkungenListe[i].Vxd, einwirkungenListe[i].Vyd, einwirkungenListe[i].Mxd, einwirkungenListe[i].Myd, einwirkungenListe[i].Mzd, einwirkungenListe[i].Alphasus, einwirkungenListe[i].SelectedEinwirkungId, einwirkungenListe[i].KombiName, false, einwirkungenListe[i].SelectedEinwirkungAnkerId));
                }
                // The selected case is found by comparing saved Ids, so if no saved case carries
                // selectedEinwirkungenID, the selection is not set here.
                if (einwirkungenListe[i].Id == selectedEinwirkungenID)
                {
                    ivm.SelectedEinwirkungen = ivm.EinwirkungenListe.Last();
                }

                // Types 0 to 3 each switch one button on; for example, cases of types 0 and 2
                // check StatischBtChecked and BrandBtChecked.
                if (einwirkungenListe[i].SelectedEinwirkungId == 0)
                {
                    MainWindow.mainViewModel.StatischBtChecked = true;
                }
                if (einwirkungenListe[i].SelectedEinwirkungId == 1)
                {
                    MainWindow.mainViewModel.SeismischBtChecked = true;
                }
                if (einwirkungenListe[i].SelectedEinwirkungId == 2)
                {
                    MainWindow.mainViewModel.BrandBtChecked = true;
                }
                if (einwirkungenListe[i].SelectedEinwirkungId == 3)
                {
                    MainWindow.mainViewModel.DynaBtChecked = true;
                }

                // The user resultants are set on the case just added, because neither constructor
                // takes them.
                ivm.EinwirkungenListe.Last().UserZuglast = einwirkungenListe[i].UserZuglast;
                ivm.EinwirkungenListe.Last().UserZx = einwirkungenListe[i].UserZx;
                ivm.EinwirkungenListe.Last().UserZy = einwirkungenListe[i].UserZy;
                ivm.EinwirkungenListe.Last().UserDrucklast = einwirkungenListe[i].UserDrucklast;
                ivm.EinwirkungenListe.Last().UserDx = einwirkungenListe[i].UserDx;
                ivm.EinwirkungenListe.Last().UserDy = einwirkungenListe[i].UserDy;
            }

            //Dübellasten: Anker mit den gespeicherten Lasten je Lastfall, die Neuanlage der Anker übernimmt sie nach der Dübelnummer
            ObservableCollection<Duebel> duebelListe = new ObservableCollection<Duebel>();
            // The dowel count comes from the first case's Duebellast, so at least one saved case
            // is required, and an empty list makes the [0] access throw. Dowel j receives the j-th
            // entry of every case, keyed by the Id of the rebuilt case at the same position.
            for (int j = 0; j < einwirkungenListe[0].Duebellast.Count(); j++)
            {
                duebelListe.Add(new Duebel(j));
                for (int i = 0; i < einwirkungenListe.Count(); i++)
                {
                    duebelListe[j].EinwirkungenDuebel[ivm.EinwirkungenListe[i].Id] = einwirkungenListe[i].Duebellast[j];
                }
            }
            // The dowel list is replaced in one assignment once it is complete.
            mvm.DuebelListe = duebelListe;

            mvm.LadevorgangAktiv = false;

            new VerankerungstiefeAction().Execute(null);

            // The list view's selected item is scrolled into view and focused; then the drawing
            // camera is reset to fit and the window layout is refreshed.
            MainWindow.mainViewModel.GetMainWindow().lv.ScrollIntoView(MainWindow.mainViewModel.GetMainWindow().lv.SelectedItem);
            MainWindow.mainViewModel.GetMainWindow().lv.Focus();

            Zeichnung.resetToFitKamera();

            Application.Current.MainWindow.UpdateLayout();
        }
        
        
        /// <summary>
        /// Elementklasse zur Serialisierung der InputBoeces
        /// </summary>
        public class Element
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public Element()
            {

            }
            /// <summary>
            /// Specifies the input tag to which the data will be associated
            /// </summary>
            public String inputTag;
            /// <summary>
            /// Specifies the evaluable expression to get the value
            /// </summary>
            public Object datafield;
        }

    }
}
