/*
 * The selection lists of the input (AppStatics.*DataList), written from their users: the id of an
 * entry is what the calculation compares on the Selected* value and what SaveValues stores and
 * reloads with ElementAt(id) (ElementAt(id - 1) for SeismLeistungskat and Fws), the Name is the
 * resource key of the text the report prints for that id (NamensKuerzel where the report prints
 * it: the concrete class, the plate steel and, as a key, the action).
 */
using AnchorDesign.Backend;
using System.Collections.ObjectModel;

namespace AnchorDesign.Statics
{
    public abstract partial class AppStatics
    {
        /// <summary>
        /// Ids 0 to 2 equal the positions, so ElementAt(id) on reload returns the same entry; an
        /// entry inserted before the end would shift later positions and change what stored ids
        /// reload to.
        /// </summary>
        private static ObservableCollection<Aufzaehlung> setBemessungsverfahrenDataList()
        {
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("EN1992_4_2018",0),
                new Aufzaehlung("EN_1992-4+Fachpublikationen",1),
                new Aufzaehlung("CENTR17079",2)
            };
        }
        // 0: automatic search, 1: no periodic search (PeriodicCheck)
        private static ObservableCollection<Aufzaehlung> setUpdateSucheDataList()
        {
            // Only ids 0 and 1 exist; ElementAt with any other stored id throws
            // ArgumentOutOfRangeException.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("aktiviert",0),
                new Aufzaehlung("deaktiviert",1)
            };
        }
        // 0: direct fastening, 1: with a pressure resistant layer (mortar), 2-4: stand-off fastening
        private static ObservableCollection<ListAbstandsMontage> setAbstandsmontageDataList()
        {
            // ListAbstandsMontage takes the id first and then the text keys; ids 2 to 4 share the
            // first key and are told apart only by the second, so a text built from the first key
            // alone cannot distinguish them.
            return new ObservableCollection<ListAbstandsMontage>() {
                new ListAbstandsMontage(0,null,"Das_Anbauteil_wird_direkt_gegen_Untergrund_verspannt","",""),
                new ListAbstandsMontage(1,null,"mit_druckfester_Zwischenschicht","",""),
                new ListAbstandsMontage(2,null,"Abstandsmontage","ohne_Verspannung_gegen_den_Untergrund",""),
                new ListAbstandsMontage(3,null,"Abstandsmontage","mit_Verspannung_gegen_den_Untergrund",""),
                new ListAbstandsMontage(4,null,"Abstandsmontage","mit_Huelse_zwischen_Anbauteil_und_Untergrund","")
            };
        }
        // the parameter that MainWindow's validation series varies (ids of its switch), 30: all edge cases
        private static ObservableCollection<Aufzaehlung> setValidParameterDataList()
        {
            // Thirty-one entries with ids 0 to 30 at their positions. The keys rand_lx_neg to
            // rand_ly_neg (2 to 5) and Rand_lxNeg to Rand_lyNeg (14 to 17) differ only in case and
            // underscores but are separate entries with their own ids.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("fck",0),
                new Aufzaehlung("Hef",1),
                new Aufzaehlung("rand_lx_neg",2),
                new Aufzaehlung("rand_lx_pos",3),
                new Aufzaehlung("rand_ly_pos",4),
                new Aufzaehlung("rand_ly_neg",5),
                new Aufzaehlung("Dicke",6),
                new Aufzaehlung("dim_x",7),
                new Aufzaehlung("dim_y",8),
                new Aufzaehlung("dim_t",9),
                new Aufzaehlung("user_defined_sx",10),
                new Aufzaehlung("user_defined_sx_2",11),
                new Aufzaehlung("user_defined_sy",12),
                new Aufzaehlung("user_defined_sy_2",13),
                new Aufzaehlung("Rand_lxNeg",14),
                new Aufzaehlung("Rand_lxPos",15),
                new Aufzaehlung("Rand_lyPos",16),
                new Aufzaehlung("Rand_lyNeg",17),
                new Aufzaehlung("ex",18),
                new Aufzaehlung("ey",19),
                new Aufzaehlung("e_Setzung",20),
                new Aufzaehlung("Nzd",21),
                new Aufzaehlung("Vxd",22),
                new Aufzaehlung("Vyd",23),
                new Aufzaehlung("Mzd",24),
                new Aufzaehlung("Mxd",25),
                new Aufzaehlung("Myd",26),
                new Aufzaehlung("alpha_sus",27),
                new Aufzaehlung("LangzeitText",28),
                new Aufzaehlung("KurzzeitText",29),
                new Aufzaehlung("Alle Randbedingungen",30)
            };
        }
        private static ObservableCollection<Aufzaehlung> setBetonZustandDataList()
        {
            // Zero-based like most lists here: gerissen has id 0 at position 0, ungerissen id 1 at
            // position 1.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("gerissen",0),
                new Aufzaehlung("ungerissen",1)
            };
        }
        // fy of the plate steel: CalcZuglasten.statusSpannungsnachweis
        private static ObservableCollection<Aufzaehlung> setAPStahlsorteDataList()
        {
            // All six grades carry EModul 210000; only Streckgrenze changes, and it equals the
            // number in NamensKuerzel, so S355 gives 355 as fy. A new grade needs all three
            // properties set, since the constructor here is given only the name and the id.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("S235",0) { NamensKuerzel = "S235", Streckgrenze = 235, EModul = 210000 },
                new Aufzaehlung("S275",1) { NamensKuerzel = "S275", Streckgrenze = 275, EModul = 210000 },
                new Aufzaehlung("S355",2) { NamensKuerzel = "S355", Streckgrenze = 355, EModul = 210000 },
                new Aufzaehlung("S420",3) { NamensKuerzel = "S420", Streckgrenze = 420, EModul = 210000 },
                new Aufzaehlung("S440",4) { NamensKuerzel = "S440", Streckgrenze = 440, EModul = 210000 },
                new Aufzaehlung("S460",5) { NamensKuerzel = "S460", Streckgrenze = 460, EModul = 210000 }
            };
        }
        private static ObservableCollection<Aufzaehlung> setBohrverfahrenDataList()
        {
            // Three drilling methods, ids 0 to 2 at positions 0 to 2; ElementAt(2) reloads
            // Diamantbohren.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("Bohren_mit_anschliessender_Reinigung_mit_Hammerbohrer_Druckluftbohrer_oder_Saugbohrer",0),
                new Aufzaehlung("Saugbohren_ohne_Reinigung",1),
                new Aufzaehlung("Diamantbohren",2)
            };
        }
        private static ObservableCollection<Aufzaehlung> setBohrlochartDataList()
        {
            // Three hole states, ids 0 to 2 matching positions.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("trockenes_Bohrloch",0),
                new Aufzaehlung("feuchtes_Bohrloch",1),
                new Aufzaehlung("wassergefuelltes_Bohrloch",2)
            };
        }
        private static ObservableCollection<Aufzaehlung> setMontageartDataList()
        {
            // Two installation kinds with ids 0 and 1 at their positions.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("Durchsteckmontage",0),
                new Aufzaehlung("Vorsteckmontage",1)
            };
        }
        private static ObservableCollection<Aufzaehlung> setSpaltbewehrungDataList()
        {
            // Ids 0 and 1: 0 is the entry with reinforcement against splitting, 1 the one without.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("Bewehrung_gegen_Spalten",0),
                new Aufzaehlung("keine_Bewehrung_gegen_Spalten",1)
            };
        }
        private static ObservableCollection<Aufzaehlung> setRandbewehrungDataList()
        {
            // Three edge reinforcement cases, ids 0 to 2 matching positions.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("ohne_Randbewehrung",0),
                new Aufzaehlung("mit_Randbewehrung_12mm",1),
                new Aufzaehlung("mit_Rand_und_Rueckhaengebewehrung",2)
            };
        }
        private static ObservableCollection<Aufzaehlung> setFlaechenbewehrungDataList()
        {
            // Ids 0 and 1 at their positions.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("normale_oder_ohne_Bewehrung",0),
                new Aufzaehlung("dichte_Bewehrung",1)
            };
        }
        private static ObservableCollection<Aufzaehlung> setSeismLeistungskatDataList()
        {
            // Ids start at 1 here, so each entry sits one position before its id: katC2 has id 2
            // at position 1, which ElementAt(2 - 1) reaches.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("katC1",1),
                new Aufzaehlung("katC2",2)
            };
        }
        // 0: displacements of the approval, 1: user input (DeltaNText/DeltaVText)
        private static ObservableCollection<Aufzaehlung> setSeismVerschiebungDataList()
        {
            // Two ids, 0 and 1, at their positions.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("gemaess_Bewertung",0),
                new Aufzaehlung("benutzerdefiniert",1)
            };
        }
        private static ObservableCollection<Aufzaehlung> setFwsDataList()
        {
            // The four fire durations take ids 1 to 4; a stored 3 reloads through ElementAt(2) to
            // fws90.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("fws30",1),
                new Aufzaehlung("fws60",2),
                new Aufzaehlung("fws90",3),
                new Aufzaehlung("fws120",4)
            };
        }
        private static ObservableCollection<Aufzaehlung> setBrandEinseitigDataList()
        {
            // Ids 0 and 1 at their positions.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("von_einer_Seite",0),
                new Aufzaehlung("von_mehr_als_einer_Seite",1)
            };
        }
        private static ObservableCollection<Aufzaehlung> setFasernDataList()
        {
            // Ids 0 and 1: 0 is without fibres, 1 with.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("ohne_Fasern",0),
                new Aufzaehlung("mit_Fasern",1)
            };
        }
        private static ObservableCollection<Aufzaehlung> setAnbauteilDataList()
        {
            // Ids 0 and 1, metal first.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("Anbauteil_aus_Metall",0),
                new Aufzaehlung("Anbauteil_nicht_aus_Metall",1)
            };
        }
        // 0: limits of DIN CEN/TR 17079, 1: user defined n1 and FEd,lim
        private static ObservableCollection<Aufzaehlung> setRedundanteLimitsDataList()
        {
            // Ids 0 and 1 at their positions.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("gemaess_DINCENTR_17079",0),
                new Aufzaehlung("benutzerdefiniert",1)
            };
        }
        // the report prints PrintLanguage[NamensKuerzel]
        private static ObservableCollection<Aufzaehlung> setEinwirkungDataList()
        {
            // Every NamensKuerzel repeats its entry's Name, so the key printed through
            // PrintLanguage and the list's own key are the same for each of the four ids.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("Statisch_quasistatische_Einwirkungen",0) { NamensKuerzel = "Statisch_quasistatische_Einwirkungen" },
                new Aufzaehlung("Seismische_Beanspruchung",1) { NamensKuerzel = "Seismische_Beanspruchung" },
                new Aufzaehlung("Beanspruchung_unter_Brand",2) { NamensKuerzel = "Beanspruchung_unter_Brand" },
                new Aufzaehlung("Ermuedungsrelevante_Beanspruchung",3) { NamensKuerzel = "Ermuedungsrelevante_Beanspruchung" }
            };
        }
        // 0: rigid plate, 1: finite elements, 2: anchor forces given by the user
        private static ObservableCollection<Aufzaehlung> setAnkerLastDataList()
        {
            // Three ids 0 to 2 at their positions.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("starre_Ankerplatte",0),
                new Aufzaehlung("FEM",1),
                new Aufzaehlung("benutzerdefinierte_Duebelschnittkraefte",2)
            };
        }
        // 0-8: the classes of DruckEditor's fck table, 9: fck given by the user (FckTextboxText)
        private static ObservableCollection<Aufzaehlung> setBetonfestigkeitDatalist()
        {
            // Ten entries, ids 0 to 9 at their positions. Only 0 to 8 set NamensKuerzel, equal to
            // their Name; entry 9 sets none, so where the report prints NamensKuerzel, this list
            // gives it no short name for the user-defined class.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("C12/15",0) { NamensKuerzel = "C12/15" },
                new Aufzaehlung("C16/20",1) { NamensKuerzel = "C16/20" },
                new Aufzaehlung("C20/25",2) { NamensKuerzel = "C20/25" },
                new Aufzaehlung("C25/30",3) { NamensKuerzel = "C25/30" },
                new Aufzaehlung("C30/37",4) { NamensKuerzel = "C30/37" },
                new Aufzaehlung("C35/45",5) { NamensKuerzel = "C35/45" },
                new Aufzaehlung("C40/50",6) { NamensKuerzel = "C40/50" },
                new Aufzaehlung("C45/55",7) { NamensKuerzel = "C45/55" },
                new Aufzaehlung("C50/60",8) { NamensKuerzel = "C50/60" },
                new Aufzaehlung("benutzerdefiniert",9)
            };
        }
        // 0: detailed, 1: short (Kontrolle.getHinweise), 2: long with the cones (internal only)
        private static ObservableCollection<Aufzaehlung> setLaengeAusdruckDataList()
        {
            // Both print-length lists build separate instances with ids 0 and 1 at the same
            // positions, so a stored 0 or 1 reloads in either; id 2 exists only in
            // setLaengeAusdruckInternDataList.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("Ausdruck_detailliert",0),
                new Aufzaehlung("Ausdruck_kurz",1)
            };
        }
        private static ObservableCollection<Aufzaehlung> setLaengeAusdruckInternDataList()
        {
            // The first two entries match setLaengeAusdruckDataList; the third, id 2, is added at
            // position 2.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("Ausdruck_detailliert",0),
                new Aufzaehlung("Ausdruck_kurz",1),
                new Aufzaehlung("Ausdruck_lang",2)
            };
        }
        // 0: A4, else Letter (DruckEditor.Seitenlayout)
        private static ObservableCollection<Aufzaehlung> setPapierFormatDataList()
        {
            // Ids 0 and 1 at positions 0 and 1.
            return new ObservableCollection<Aufzaehlung>() {
                new Aufzaehlung("A4",0),
                new Aufzaehlung("Letter",1)
            };
        }
        // the plate forms of AnkerplattenformAction and EingabeActionAbt.BerechnePlattenEckpunkte;
        // the corner points are computed there, the start takes entry 1 (rectangle)
        private static ObservableCollection<AnkerPlatte> setAnkerplattenformDataList()
        {
            // Nine forms whose Ids are not positions: position 1 holds Id 10000, so position and
            // Id must not be mixed up. Only Ids 20000 and 60000 set PlattenRadius, both to 100;
            // the others leave it as AnkerPlatte sets it.
            return new ObservableCollection<AnkerPlatte>() {
                new AnkerPlatte() { Id = 30000 },
                new AnkerPlatte() { Id = 10000 },
                new AnkerPlatte() { Id = 20000, PlattenRadius = 100 },
                new AnkerPlatte() { Id = 40000 },
                new AnkerPlatte() { Id = 41000 },
                new AnkerPlatte() { Id = 42000 },
                new AnkerPlatte() { Id = 43000 },
                new AnkerPlatte() { Id = 50000 },
                new AnkerPlatte() { Id = 60000, PlattenRadius = 100 }
            };
        }
        // the profile series of ProfilTypes (ids of EingabeActionAbt.BerechneProfilEckpunkte and the
        // report) with standard section sizes in mm: Bezeichnung, Hoehe, Breite, Stegdicke,
        // Flanschdicke; they give the outline of the profile on the plate. The series without sizes
        // here have none in this code.
        private static ObservableCollection<Profilreihe> setProfilreiheDataList()
        {
            // Series Ids go 1000 to 20000 in steps of 1000, with 12100 after 12000; a series that
            // sets no ProfilDimensionen leaves it as Profilreihe sets it. Id 1000 holds one entry
            // with all sizes 0. Hoehe follows each series' sizes: for HEA it lies below the number
            // in the name (HEA 320 has Hoehe 310), for HEB it equals it, and from HEA 320 and HEB
            // 320 on Breite stays 300 while Hoehe grows.
            return new ObservableCollection<Profilreihe>() {
                new Profilreihe() { Id = 1000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // ohne
                    profil("",0,0,0,0)
                } },
                new Profilreihe() { Id = 2000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // IPE
                    profil("IPE 80",80,46,3.8,5.2),
                    profil("IPE 100",100,55,4.1,5.7),
                    profil("IPE 120",120,64,4.4,6.3),
                    profil("IPE 140",140,73,4.7,6.9),
                    profil("IPE 160",160,82,5,7.4),
                    profil("IPE 180",180,91,5.3,8),
                    profil("IPE 200",200,100,5.6,8.5),
                    profil("IPE 220",220,110,5.9,9.2),
                    profil("IPE 240",240,120,6.2,9.8),
                    profil("IPE 270",270,135,6.6,10.2),
                    profil("IPE 300",300,150,7.1,10.7),
                    profil("IPE 330",330,160,7.5,11.5),
                    profil("IPE 360",360,170,8,12.7),
                    profil("IPE 400",400,180,8.6,13.5),
                    profil("IPE 450",450,190,9.4,14.6),
                    profil("IPE 500",500,200,10.2,16),
                    profil("IPE 550",550,210,11.1,17.2),
                    profil("IPE 600",600,220,12,19)
                } },
                new Profilreihe() { Id = 3000 },
                new Profilreihe() { Id = 4000 },
                new Profilreihe() { Id = 5000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // HEA
                    profil("HEA 100",96,100,5,8),
                    profil("HEA 120",114,120,5,8),
                    profil("HEA 140",133,140,5.5,8.5),
                    profil("HEA 160",152,160,6,9),
                    profil("HEA 180",171,180,6,9.5),
                    profil("HEA 200",190,200,6.5,10),
                    profil("HEA 220",210,220,7,11),
                    profil("HEA 240",230,240,7.5,12),
                    profil("HEA 260",250,260,7.5,12.5),
                    profil("HEA 280",270,280,8,13),
                    profil("HEA 300",290,300,8.5,14),
                    profil("HEA 320",310,300,9,15.5),
                    profil("HEA 340",330,300,9.5,16.5),
                    profil("HEA 360",350,300,10,17.5),
                    profil("HEA 400",390,300,11,19),
                    profil("HEA 450",440,300,11.5,21),
                    profil("HEA 500",490,300,12,23),
                    profil("HEA 550",540,300,12.5,24),
                    profil("HEA 600",590,300,13,25)
                } },
                new Profilreihe() { Id = 6000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // HEB
                    profil("HEB 100",100,100,6,10),
                    profil("HEB 120",120,120,6.5,11),
                    profil("HEB 140",140,140,7,12),
                    profil("HEB 160",160,160,8,13),
                    profil("HEB 180",180,180,8.5,14),
                    profil("HEB 200",200,200,9,15),
                    profil("HEB 220",220,220,9.5,16),
                    profil("HEB 240",240,240,10,17),
                    profil("HEB 260",260,260,10,17.5),
                    profil("HEB 280",280,280,10.5,18),
                    profil("HEB 300",300,300,11,19),
                    profil("HEB 320",320,300,11.5,20.5),
                    profil("HEB 340",340,300,12,21.5),
                    profil("HEB 360",360,300,12.5,22.5),
                    profil("HEB 400",400,300,13.5,24),
                    profil("HEB 450",450,300,14,26),
                    profil("HEB 500",500,300,14.5,28),
                    profil("HEB 550",550,300,15,29),
                    profil("HEB 600",600,300,15.5,30)
                } },
                new Profilreihe() { Id = 7000 },
                new Profilreihe() { Id = 8000 },
                new Profilreihe() { Id = 9000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // U (UPN)
                    profil("U 80",80,45,6,8),
                    profil("U 100",100,50,6,8.5),
                    profil("U 120",120,55,7,9),
                    profil("U 140",140,60,7,10),
                    profil("U 160",160,65,7.5,10.5),
                    profil("U 180",180,70,8,11),
                    profil("U 200",200,75,8.5,11.5),
                    profil("U 220",220,80,9,12.5),
                    profil("U 240",240,85,9.5,13),
                    profil("U 260",260,90,10,14),
                    profil("U 280",280,95,10,15),
                    profil("U 300",300,100,10,16)
                } },
                new Profilreihe() { Id = 10000 },
                new Profilreihe() { Id = 11000 },
                new Profilreihe() { Id = 12000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // L, gleichschenklig
                    profil("L 40x40x4",40,40,4,4),
                    profil("L 50x50x5",50,50,5,5),
                    profil("L 60x60x6",60,60,6,6),
                    profil("L 70x70x7",70,70,7,7),
                    profil("L 80x80x8",80,80,8,8),
                    profil("L 90x90x9",90,90,9,9),
                    profil("L 100x100x10",100,100,10,10),
                    profil("L 120x120x12",120,120,12,12),
                    profil("L 150x150x15",150,150,15,15)
                } },
                new Profilreihe() { Id = 12100 },
                new Profilreihe() { Id = 13000 },
                new Profilreihe() { Id = 14000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // Rundstahl: Hoehe = Durchmesser
                    profil("Ø 20",20,20,0,0),
                    profil("Ø 25",25,25,0,0),
                    profil("Ø 30",30,30,0,0),
                    profil("Ø 40",40,40,0,0),
                    profil("Ø 50",50,50,0,0),
                    profil("Ø 60",60,60,0,0),
                    profil("Ø 80",80,80,0,0),
                    profil("Ø 100",100,100,0,0)
                } },
                new Profilreihe() { Id = 15000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // Vierkantstahl
                    profil("20x20",20,20,0,0),
                    profil("25x25",25,25,0,0),
                    profil("30x30",30,30,0,0),
                    profil("40x40",40,40,0,0),
                    profil("50x50",50,50,0,0),
                    profil("60x60",60,60,0,0),
                    profil("80x80",80,80,0,0),
                    profil("100x100",100,100,0,0)
                } },
                new Profilreihe() { Id = 16000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // Rechteckstahl
                    profil("40x10",10,40,0,0),
                    profil("50x10",10,50,0,0),
                    profil("60x10",10,60,0,0),
                    profil("80x10",10,80,0,0),
                    profil("100x10",10,100,0,0),
                    profil("100x20",20,100,0,0),
                    profil("120x20",20,120,0,0),
                    profil("150x20",20,150,0,0),
                    profil("200x20",20,200,0,0)
                } },
                new Profilreihe() { Id = 17000 },
                new Profilreihe() { Id = 18000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // Stahlrohr: Breite = Durchmesser, Stegdicke = Wanddicke
                    profil("Ø 48.3x3.2",48.3,48.3,3.2,0),
                    profil("Ø 60.3x3.2",60.3,60.3,3.2,0),
                    profil("Ø 76.1x3.2",76.1,76.1,3.2,0),
                    profil("Ø 88.9x4",88.9,88.9,4,0),
                    profil("Ø 114.3x4",114.3,114.3,4,0),
                    profil("Ø 139.7x5",139.7,139.7,5,0),
                    profil("Ø 168.3x5",168.3,168.3,5,0),
                    profil("Ø 219.1x6.3",219.1,219.1,6.3,0),
                    profil("Ø 273x6.3",273,273,6.3,0),
                    profil("Ø 323.9x8",323.9,323.9,8,0)
                } },
                new Profilreihe() { Id = 19000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // Vierkantrohr: Stegdicke = Wanddicke
                    profil("40x40x3",40,40,3,0),
                    profil("40x40x4",40,40,4,0),
                    profil("50x50x3",50,50,3,0),
                    profil("50x50x4",50,50,4,0),
                    profil("50x50x5",50,50,5,0),
                    profil("60x60x3",60,60,3,0),
                    profil("60x60x4",60,60,4,0),
                    profil("60x60x5",60,60,5,0),
                    profil("70x70x4",70,70,4,0),
                    profil("70x70x5",70,70,5,0),
                    profil("80x80x4",80,80,4,0),
                    profil("80x80x5",80,80,5,0),
                    profil("80x80x6",80,80,6,0),
                    profil("90x90x5",90,90,5,0),
                    profil("100x100x4",100,100,4,0),
                    profil("100x100x5",100,100,5,0),
                    profil("100x100x6",100,100,6,0),
                    profil("100x100x8",100,100,8,0),
                    profil("120x120x5",120,120,5,0),
                    profil("120x120x6",120,120,6,0),
                    profil("120x120x8",120,120,8,0),
                    profil("140x140x6",140,140,6,0),
                    profil("140x140x8",140,140,8,0),
                    profil("150x150x6",150,150,6,0),
                    profil("150x150x8",150,150,8,0),
                    profil("160x160x8",160,160,8,0),
                    profil("180x180x8",180,180,8,0),
                    profil("200x200x8",200,200,8,0),
                    profil("200x200x10",200,200,10,0),
                    profil("250x250x10",250,250,10,0),
                    profil("300x300x10",300,300,10,0)
                } },
                new Profilreihe() { Id = 20000, ProfilDimensionen = new ObservableCollection<Profildimension>() { // Rechteckrohr: Stegdicke = Wanddicke
                    profil("60x40x3",60,40,3,0),
                    profil("60x40x4",60,40,4,0),
                    profil("80x40x4",80,40,4,0),
                    profil("100x50x4",100,50,4,0),
                    profil("100x50x5",100,50,5,0),
                    profil("120x60x5",120,60,5,0),
                    profil("120x80x5",120,80,5,0),
                    profil("140x80x5",140,80,5,0),
                    profil("150x100x6",150,100,6,0),
                    profil("160x80x6",160,80,6,0),
                    profil("200x100x6",200,100,6,0),
                    profil("200x100x8",200,100,8,0),
                    profil("250x150x8",250,150,8,0),
                    profil("300x200x10",300,200,10,0)
                } }
            };
        }
        /// <summary>
        /// Argument order is Bezeichnung, Hoehe, Breite, Stegdicke, Flanschdicke, and the series do
        /// not all name their sizes in that order: the rectangular bars pass the smaller side as
        /// Hoehe, so "40x10" gives Hoehe 10 and Breite 40. Round and square bars pass 0 for both
        /// thicknesses, the tubes pass their wall as Stegdicke and 0 as Flanschdicke, and the
        /// angles pass the leg thickness twice.
        /// </summary>
        private static Profildimension profil(string bezeichnung, double hoehe, double breite, double stegdicke, double flanschdicke)
        {
            // Each call builds a new Profildimension, so no two series share an entry object, even
            // where sizes are equal.
            return new Profildimension() { Bezeichnung = bezeichnung, Hoehe = hoehe, Breite = breite, Stegdicke = stegdicke, Flanschdicke = flanschdicke };
        }
    }
}
