using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Windows;

namespace AnchorDesign.Statics
{
    public abstract partial class AppStatics
    {
        //STARTDATEN........................................................................        
        public static Backend.Save.BenutzerUmgebung benutzerSpezifischeWerte = new Backend.Save.BenutzerUmgebung(false);
        public static int firma = Convert.ToInt32(new System.ComponentModel.Int32Converter().ConvertFromString(ConfigurationManager.AppSettings.Get("firma")));
        public static string firmaTxt = ConfigurationManager.AppSettings.Get("firmaTxt");
        public static bool intern = Convert.ToBoolean(ConfigurationManager.AppSettings.Get("intern"));
        public static bool dll_druck = System.IO.Directory.Exists("Berechnungs_Software_Anker");
        public static string dateispeichernpfad = Utils.Update.Configuration.localDownloadPath_SELRANEXOrdner;
        public static string settingsFile = Utils.Update.Configuration.localPath_SELRANEXOrdner_settingsXML;
        // Freigabe und Ende der Testzeit (Prüfung im MainWindow): für diesen Build nicht festgelegt, daher gilt die Testzeit als abgelaufen
        public static bool allow_UpdatePrint;
        public static DateTime ablaufDatum;
        public static string onlinefile_VHupdate_xml = Utils.Update.Configuration.URL_VersionHistory_StableUpdateXML;
        public static string localsaved_VSupdate_xml = Utils.Update.Configuration.localPath_SELRANEXOrdner_stableUpdateXML;

        //listen............................................................................
        //Profilreihe UserControl
        public static ObservableCollection<Profilreihe> ProfilreiheDataList = setProfilreiheDataList();
        public static ObservableCollection<AnkerPlatte> AnkerplattenformDataList = setAnkerplattenformDataList();
        //globaleListen....................................................................
        public static ObservableCollection<SprachenListe> verfuegbareSprachenTranslation = setVerfuegbareSprachenTranslation();
        public static ObservableCollection<SprachenListe> verfuegbareSprachen = setVerfuegbareSprachen();
        public static ObservableCollection<Aufzaehlung> BemessungsverfahrenDataList = setBemessungsverfahrenDataList();
        public static ObservableCollection<Aufzaehlung> UpdateSucheDataList = setUpdateSucheDataList();
        public static ObservableCollection<Aufzaehlung> UpdateTypDataList;
        //SOFTWARELISTEN ENDE...............................................................
        //*********************************************************************************************
        //ANKERDATEN GRUNDLEGENDE MONTAGE ZUSATZWERTE
        public static ObservableCollection<ListAbstandsMontage> AbstandsmontageDataList = setAbstandsmontageDataList();
        public static ObservableCollection<ListAbstandsMontage> AbstandsmontageNichtmetallDataList = setAbstandsmontageDataList();
        //********************************************************************************************
        //ANKERDATEN GRUNDLEGENDE ZUSTÄNDE
        public static ObservableCollection<Aufzaehlung> ValidParameterDataList = setValidParameterDataList();
        public static ObservableCollection<Aufzaehlung> BetonZustandDataList = setBetonZustandDataList();
        public static ObservableCollection<Aufzaehlung> APStahlsorteDataList = setAPStahlsorteDataList();
        public static ObservableCollection<Aufzaehlung> BohrverfahrenDataList = setBohrverfahrenDataList();
        public static ObservableCollection<Aufzaehlung> BohrlochartDataList = setBohrlochartDataList();
        public static ObservableCollection<Aufzaehlung> MontageartDataList = setMontageartDataList();
        public static ObservableCollection<Aufzaehlung> SpaltbewehrungDataList = setSpaltbewehrungDataList();
        public static ObservableCollection<Aufzaehlung> RandbewehrungDataList = setRandbewehrungDataList();
        public static ObservableCollection<Aufzaehlung> FlaechenbewehrungDataList = setFlaechenbewehrungDataList();
        public static ObservableCollection<Aufzaehlung> SeismLeistungskatDataList = setSeismLeistungskatDataList();
        public static ObservableCollection<Aufzaehlung> SeismVerschiebungDataList = setSeismVerschiebungDataList();
        public static ObservableCollection<Aufzaehlung> FwsDataList = setFwsDataList();
        public static ObservableCollection<Aufzaehlung> BrandEinseitigDataList = setBrandEinseitigDataList();
        public static ObservableCollection<Aufzaehlung> FasernDataList = setFasernDataList();
        public static ObservableCollection<Aufzaehlung> AnbauteilDataList = setAnbauteilDataList();
        //********************************************************************************************
        //ANKERDATEN GRUNDLEGENDE LASTEN
        public static ObservableCollection<Aufzaehlung> RedundanteLimitsDataList = setRedundanteLimitsDataList();
        public static ObservableCollection<Aufzaehlung> EinwirkungDataList = setEinwirkungDataList();
        public static ObservableCollection<Aufzaehlung> AnkerLastDataList = setAnkerLastDataList();
        public static ObservableCollection<Aufzaehlung> BetonfestigkeitDatalist = setBetonfestigkeitDatalist();
        public static ObservableCollection<Aufzaehlung> LaengeAusdruckDataList = setLaengeAusdruckDataList();
        public static ObservableCollection<Aufzaehlung> LaengeAusdruckInternDataList = setLaengeAusdruckInternDataList();
        public static ObservableCollection<Aufzaehlung> PapierFormatDataList = setPapierFormatDataList();
        public static ObservableCollection<AnkerGruppe> AnkerGruppenListe = AnkerGruppenListen();

#if ANDERES_PRODUKT // inline data of another product (ids no setter of Zulassungswerte knows); this program builds these fields with the builders of AppStatics.AnkerdatenSzBszVmz, .AnkerdatenBstVz and .Ankerliste
        //ANKERLÄNGEN
        private static ObservableCollection<AnkerLaengen> tfix_BM6hef30 = new ObservableCollection<AnkerLaengen>() {
                new AnkerLaengen("Ankerlaenge.30.15",StaticValues.MathOperation.ge,1,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",15)},true),
                new AnkerLaengen("Ankerlaenge.30.20",StaticValues.MathOperation.ge,16,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",20)},true),
                new AnkerLaengen("Ankerlaenge.30.25",StaticValues.MathOperation.ge,26,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",25)},true),
                new AnkerLaengen("Ankerlaenge.30.40",StaticValues.MathOperation.ge,41,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",40)},true),
                new AnkerLaengen("Ankerlaenge.30.65",StaticValues.MathOperation.ge,61,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",60)},true),
                new AnkerLaengen("Ankerlaenge.30.85",StaticValues.MathOperation.ge,81,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",80)},true),
                new AnkerLaengen("Ankerlaenge.30.105",StaticValues.MathOperation.ge,101,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",100)},true) };
        private static ObservableCollection<AnkerLaengen> tfix_BM6hef40 = new ObservableCollection<AnkerLaengen>() {
                new AnkerLaengen("Ankerlaenge.40.15",StaticValues.MathOperation.ge,1,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",15)},true),
                new AnkerLaengen("Ankerlaenge.40.20",StaticValues.MathOperation.ge,16,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",20)},true),
                new AnkerLaengen("Ankerlaenge.40.40",StaticValues.MathOperation.ge,26,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",40)},true),
                new AnkerLaengen("Ankerlaenge.40.65",StaticValues.MathOperation.ge,41,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",60)},true),
                new AnkerLaengen("Ankerlaenge.40.85",StaticValues.MathOperation.ge,61,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",80)},true),
                new AnkerLaengen("Ankerlaenge.40.105",StaticValues.MathOperation.ge,81,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",100)},true) };
        private static ObservableCollection<AnkerLaengen> tfix_BM8hef35 = new ObservableCollection<AnkerLaengen>() {
                new AnkerLaengen("Ankerlaenge.35.25",StaticValues.MathOperation.ge,1,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",25)},true),
                new AnkerLaengen("Ankerlaenge.35.40",StaticValues.MathOperation.ge,26,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",40)},true),
                new AnkerLaengen("Ankerlaenge.35.60",StaticValues.MathOperation.ge,41,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",60)},true),
                new AnkerLaengen("Ankerlaenge.35.80",StaticValues.MathOperation.ge,61,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",80)},true),
                new AnkerLaengen("Ankerlaenge.35.100",StaticValues.MathOperation.ge,81,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",100)},true),
                new AnkerLaengen("Ankerlaenge.35.125",StaticValues.MathOperation.ge,101,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",125)},true) };
        private static ObservableCollection<AnkerLaengen> tfix_BM8hef44 = new ObservableCollection<AnkerLaengen>() {
                new AnkerLaengen("Ankerlaenge.44.40",StaticValues.MathOperation.ge,1,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",40)},true),
                new AnkerLaengen("Ankerlaenge.44.60",StaticValues.MathOperation.ge,41,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",60)},true),
                new AnkerLaengen("Ankerlaenge.44.80",StaticValues.MathOperation.ge,61,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",80)},true),
                new AnkerLaengen("Ankerlaenge.44.100",StaticValues.MathOperation.ge,81,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",100)},true),
                new AnkerLaengen("Ankerlaenge.44.125",StaticValues.MathOperation.ge,101,0,"ttAnkerlaengeText",
                    new ObservableCollection<AnkerDimension>(){ new AnkerDimension("bm10_W",125)},true) };
#endif
        //.....................................
        //BM KL6
        //B
        private static ObservableCollection<AnkerDimensionen> dim_B = setDim_B();
        //Bfvz
        private static ObservableCollection<AnkerDimensionen> dim_Bfvz = setDim_Bfvz();
        //Bss
        private static ObservableCollection<AnkerDimensionen> dim_Bss = setDim_Bss();
        //******
        //--- BZ3 ---
        //Z
        private static ObservableCollection<AnkerDimensionen> dim_BZ3 = setDim_BZ3();
        private static ObservableCollection<AnkerDimensionen> dim_BZ3dyn = setDim_BZ3dyn();
        //Z-IG
        private static ObservableCollection<AnkerDimensionen> dim_BZIG = setDim_BZIG();
        //*********
        //--- BZPlus ---
        //BZplus
        private static ObservableCollection<AnkerDimensionen> dim_BZplus = setDim_BZplus();
        private static ObservableCollection<AnkerDimensionen> dim_BZplusSS = setDim_BZplusSS();
        //********
        //--- BMplus E ---
        //E
        private static ObservableCollection<AnkerDimensionen> dim_E = setDim_E();
        //E vz
        private static ObservableCollection<Stahlfestigkeiten> stahl_Evz = setStahl_Evz();
        //E ss
        private static ObservableCollection<Stahlfestigkeiten> stahl_Ess = setStahl_Ess();
        //********
        //--- BMplus ES ---
        //ES
        private static ObservableCollection<AnkerDimensionen> dim_ES = setDim_ES();
        //ES vz
        private static ObservableCollection<Stahlfestigkeiten> stahl_ESvz = setStahl_ESvz();
        //ES ss
        private static ObservableCollection<AnkerDimensionen> dim_ESss = setDim_ESss();
        //ES ss
        private static ObservableCollection<Stahlfestigkeiten> stahl_ESss = setStahl_ESss();
        //********
#if ANDERES_PRODUKT // inline data of another product (ids no setter of Zulassungswerte knows); this program builds these fields with the builders of AppStatics.AnkerdatenSzBszVmz, .AnkerdatenBstVz and .Ankerliste
        //--- SZ ---
        //SZ
        private static ObservableCollection<AnkerDimensionen> dim_SZ = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M16x180",7),
            new AnkerDimensionen("M20x240",8)
        };
        //SZ ss
        private static ObservableCollection<AnkerDimensionen> dim_SZss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M16x180",7),
            new AnkerDimensionen("M20x240",8)
        };
        //********
        //--- SZ+SK ---
        //SK
        private static ObservableCollection<AnkerDimensionen> dim_SZSK = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x110",1),
            new AnkerDimensionen("M12x185",3),
            new AnkerDimensionen("M16x170",4),
            new AnkerDimensionen("M16x245",7),
            new AnkerDimensionen("M20x170",6),
            new AnkerDimensionen("M20x245",8)
        };
        //SZ+SK ss
        private static ObservableCollection<AnkerDimensionen> dim_SZSKss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x185",3),
            new AnkerDimensionen("M16x245",7),
            new AnkerDimensionen("M20x245",8)
        };
        //********
#else
        private static ObservableCollection<AnkerDimensionen> dim_SZ = setDim_SZ();
        private static ObservableCollection<AnkerDimensionen> dim_SZss = setDim_SZss();
        private static ObservableCollection<AnkerDimensionen> dim_SZSK = setDim_SZSK();
        private static ObservableCollection<AnkerDimensionen> dim_SZSKss = setDim_SZSKss();
#endif
        //--- SL ---
        //SL
        private static ObservableCollection<AnkerDimensionen> dim_SL = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x185",3)
        };
        //********
#if ANDERES_PRODUKT // inline data of another product (ids no setter of Zulassungswerte knows); this program builds these fields with the builders of AppStatics.AnkerdatenSzBszVmz, .AnkerdatenBstVz and .Ankerliste
        //--- BSZplus ---
        // BSZ SU
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SU = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x260",10),
            new AnkerDimensionen("M12x300",8),
            new AnkerDimensionen("M16x260",6),
            new AnkerDimensionen("M16x280",14),
            new AnkerDimensionen("M20x260",1),
            new AnkerDimensionen("M20x280",16)
        };
        //BSZ SU ss
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SUss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x260",10),
            new AnkerDimensionen("M12x300",8),
            new AnkerDimensionen("M16x260",6),
            new AnkerDimensionen("M20x260",1),
            new AnkerDimensionen("M20x280",16)
        };
        //BSZplus 2 , Stahlversion 80 ss
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_SUss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x260",10),
            new AnkerDimensionen("M12x300",8),
            new AnkerDimensionen("M16x260",6),
            new AnkerDimensionen("M16x280",14),
            new AnkerDimensionen("M20x260",1),
            new AnkerDimensionen("M20x280",16)
        };
        //BSZ SU H AN
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SUH = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x260",10),
            new AnkerDimensionen("M12x300",8),
            new AnkerDimensionen("M16x260",6),
            new AnkerDimensionen("M16x280",14),
            new AnkerDimensionen("M20x260",1),
            new AnkerDimensionen("M20x280",16)
        };

        // BSZ SK
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SK = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M10x170",3),
            new AnkerDimensionen("M10x210",4),
            new AnkerDimensionen("M12x170",2),
            new AnkerDimensionen("M12x210",12),
            new AnkerDimensionen("M12x305",8),
            new AnkerDimensionen("M16x230",5),
            new AnkerDimensionen("M16x280",9),
            new AnkerDimensionen("M20x225",1),
            new AnkerDimensionen("M20x280",13),
            new AnkerDimensionen("M20x320",16),
            new AnkerDimensionen("M24x370",14),
            new AnkerDimensionen("M27x370",11)
        };
        //BSZ SK hole Edge ss
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SKss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M10x170",3),
            new AnkerDimensionen("M10x210",4),
            new AnkerDimensionen("M12x210",12),
            new AnkerDimensionen("M12x305",8),
            new AnkerDimensionen("M16x230",5),
            new AnkerDimensionen("M20x320",16),
            new AnkerDimensionen("M20x280",13),
            new AnkerDimensionen("M24x370",14),
            new AnkerDimensionen("M27x370",11)
        };
        //BSZplus 2 , Stahlversion 80 ss
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_SKss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M10x170",3),
            new AnkerDimensionen("M10x210",4),
            new AnkerDimensionen("M12x210",12),
            new AnkerDimensionen("M12x305",8),
            new AnkerDimensionen("M16x230",5),
            new AnkerDimensionen("M24x370",14),
            new AnkerDimensionen("M27x370",11)
        };
        //BSZ LK
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_LK = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M10x170",3),
            new AnkerDimensionen("M10x210",4),
            new AnkerDimensionen("M12x170",2),
            new AnkerDimensionen("M12x210",12),
            new AnkerDimensionen("M12x305",8),
            new AnkerDimensionen("M16x230",5),
            new AnkerDimensionen("M16x280",9),
            new AnkerDimensionen("M20x225",1),
            new AnkerDimensionen("M20x280",13),
            new AnkerDimensionen("M20x320",16),
            new AnkerDimensionen("M24x370",14),
            new AnkerDimensionen("M27x370",11)
        };
        //BSZ 6 LK hole Edge
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_6 = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x210",2),
            new AnkerDimensionen("M20x225",1)
        };
        //BSZplus 2, Stahl 80
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_LKss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M10x170",3),
            new AnkerDimensionen("M10x210",4),
            new AnkerDimensionen("M12x210",12),
            new AnkerDimensionen("M12x305",8),
            new AnkerDimensionen("M16x230",5),
            new AnkerDimensionen("M24x370",14),
            new AnkerDimensionen("M27x370",11)
        };
        //BSZ Bss
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_Bss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x260",10),
            new AnkerDimensionen("M12x300",8),
            new AnkerDimensionen("M16x260",6),
            new AnkerDimensionen("M16x280",14),
            new AnkerDimensionen("M20x260",1),
            new AnkerDimensionen("M20x280",16)
        };
        //********
        //--- VMZ ---
        //VMZ Z
        private static ObservableCollection<AnkerDimensionen> dim_VMZ = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x110",1),
            new AnkerDimensionen("M12x185",3)
        };
        private static ObservableCollection<AnkerDimensionen> dim_VMZdyn = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x110",1)
        };
        //VMZ Z-IG
        private static ObservableCollection<AnkerDimensionen> dim_VMZIG = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M8x60",1),
            new AnkerDimensionen("M8x90",3),
            new AnkerDimensionen("M10x60",2)
        };
        //********
        //--- VMA ---
        //VMA
        private static ObservableCollection<AnkerDimensionen> dim_VMA = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x185",3)
        };
        //VMA ss
        private static ObservableCollection<AnkerDimensionen> dim_VMAss = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M12x260",10)
        };
        //VMA Leer
        private static ObservableCollection<AnkerDimensionen> dim_Leer = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("---",0)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_Leer = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("---",0,ref dim_Leer)
        };
        //Kopfoptionen
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMA = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("5.8",580,ref dim_VMA),
            new Stahlfestigkeiten("8.8",880,ref dim_VMA)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMAss = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("5.8",580,ref dim_VMAss),
            new Stahlfestigkeiten("8.8",880,ref dim_VMAss)
        };

        private static ObservableCollection<Kopfform> kopfBSZ = new ObservableCollection<Kopfform>() {
            new Kopfform("StahlHK",1),
            new Kopfform("StahlSK",2)
        };
        private static ObservableCollection<Kopfform> kopfBSZss = new ObservableCollection<Kopfform>() {
            new Kopfform("StahlHK",1),
            new Kopfform("StahlSK",2),
            new Kopfform("Rostschutz",3)
        };
        private static ObservableCollection<Kopfform> kopfBSZ2ss = new ObservableCollection<Kopfform>() {
            new Kopfform("StahlHK",1),
            new Kopfform("StahlSK",2),
            new Kopfform("PP",3)
        };
        // VMIG
        //VMIG
        private static ObservableCollection<AnkerDimensionen> dim_VMIG = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M5x35",1),
            new AnkerDimensionen("M6x30",2),
            new AnkerDimensionen("M6x75",6),
            new AnkerDimensionen("M8x45",9),
            new AnkerDimensionen("M8x50",3),
            new AnkerDimensionen("M8x90",8),
            new AnkerDimensionen("M10x50",4),
            new AnkerDimensionen("M10x110",5)
        };
        private static ObservableCollection<AnkerDimensionen> dim_VMIGss50 = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M6x30",2),
            new AnkerDimensionen("M6x75",6),
            new AnkerDimensionen("M8x45",9),
            new AnkerDimensionen("M8x50",3),
            new AnkerDimensionen("M8x90",8),
            new AnkerDimensionen("M10x50",4),
            new AnkerDimensionen("M10x110",5)
        };

        private static ObservableCollection<AnkerDimensionen> dim_VMIGss70 = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M6x30",2),
            new AnkerDimensionen("M6x75",6),
            new AnkerDimensionen("M8x50",3),
            new AnkerDimensionen("M8x90",8),
            new AnkerDimensionen("M10x50",4),
            new AnkerDimensionen("M10x110",5)
        };


        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIG = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("5.8",580,ref dim_VMIG),
            new Stahlfestigkeiten("8.8",880,ref dim_VMIG)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIGss = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("5.8",580,ref dim_VMIGss50),
            new Stahlfestigkeiten("8.8",880,ref dim_VMIGss70)
        };
        //VMBst
        private static ObservableCollection<AnkerDimensionen> dim_VMBst = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M5",1),
            new AnkerDimensionen("M6",2),
            new AnkerDimensionen("M8",3),
            new AnkerDimensionen("M10",4),
            new AnkerDimensionen("M12",5),
            new AnkerDimensionen("M14",6),
            new AnkerDimensionen("M16",7),
            new AnkerDimensionen("M20",8),
            new AnkerDimensionen("M24",9),
            new AnkerDimensionen("M27",10),
            new AnkerDimensionen("M30",11)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("4.6",460,ref dim_VMBst),
            new Stahlfestigkeiten("5.8",580,ref dim_VMBst),
            new Stahlfestigkeiten("6.8",680,ref dim_VMBst),
            new Stahlfestigkeiten("8.8",880,ref dim_VMBst)
        };
        //VMBst besondere Länge
        private static ObservableCollection<AnkerDimensionen> dim_VMBst_o24 = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M5",1),
            new AnkerDimensionen("M6",2),
            new AnkerDimensionen("M8",3),
            new AnkerDimensionen("M10",4),
            new AnkerDimensionen("M12",5),
            new AnkerDimensionen("M14",6),
            new AnkerDimensionen("M16",7),
            new AnkerDimensionen("M20",8),
            new AnkerDimensionen("M24",9)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst_o24 = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("4.6",460,ref dim_VMBst_o24),
            new Stahlfestigkeiten("8.8",880,ref dim_VMBst_o24),
            new Stahlfestigkeiten("10.9",1090,ref dim_VMBst_o24),
            new Stahlfestigkeiten("12.9",1290,ref dim_VMBst_o24)
        };
        // VZA
        private static ObservableCollection<AnkerDimensionen> dim_VZA50 = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M6x75",6),
            new AnkerDimensionen("M8x50",3),
            new AnkerDimensionen("M8x90",8)
        };
        private static ObservableCollection<AnkerDimensionen> dim_VZA = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M8x50",3),
            new AnkerDimensionen("M8x90",8),
            new AnkerDimensionen("M10x80",9),
            new AnkerDimensionen("M10x125",4),
            new AnkerDimensionen("M12x90",5),
            new AnkerDimensionen("M12x160",10),
            new AnkerDimensionen("M16x165",6),
            new AnkerDimensionen("M16x190",7),
            new AnkerDimensionen("M20x170",13),
            new AnkerDimensionen("M20x190",14),
            new AnkerDimensionen("M24x330",15),
            new AnkerDimensionen("M30x330",16)
        };
        private static ObservableCollection<AnkerDimensionen> dim_VZA80 = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M20x170",13),
            new AnkerDimensionen("M20x190",14),
            new AnkerDimensionen("M24x330",15),
            new AnkerDimensionen("M30x330",16)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VA = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("5.8",580,ref dim_VZA),
            new Stahlfestigkeiten("8.8",880,ref dim_VZA)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VAss = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("5.8",580,ref dim_VZA50),
            new Stahlfestigkeiten("8.8",880,ref dim_VZA),
            new Stahlfestigkeiten("70",70,ref dim_VZA),
            new Stahlfestigkeiten("80",80,ref dim_VZA80)
        };
        //VZ IG
        private static ObservableCollection<AnkerDimensionen> dim_VZIG = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M8x60",1),
            new AnkerDimensionen("M8x90",3),
            new AnkerDimensionen("M10x60",2)
        };
        private static ObservableCollection<AnkerDimensionen> dim_VZIG50 = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M10x60",2),
            new AnkerDimensionen("M8x75",3)
        };
        private static ObservableCollection<AnkerDimensionen> dim_VZIG70 = new ObservableCollection<AnkerDimensionen>() {
            new AnkerDimensionen("M10x110",5),
            new AnkerDimensionen("M10x170",8),
            new AnkerDimensionen("M10x45",6),
            new AnkerDimensionen("M12x85",6)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIGss = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("5.8",580,ref dim_VZIG50),//VZ Normal liegt nur in 5.8 in Edelstahl vor
            new Stahlfestigkeiten("70",70,ref dim_VZIG70)
        };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIG = new ObservableCollection<Stahlfestigkeiten>() {
            new Stahlfestigkeiten("5.8",580,ref dim_VZIG)//VZ Normal liegt nur in 5.8 in verzinkt vor
        };
        //DICT.........................................................................
        private static Dictionary<int, List<string>> dict = new Dictionary<int, List<string>>() {
            {1,new List<string>{"hef30_020","hef30_040","hef30_060","hef40_020","hef40_040","hef40_060"}},// BM6
            {2,new List<string>{"hef35_040","hef35_060","hef44_040","hef44_060"}},// BM8
            {3,new List<string>{"BZ3_8","BZ3_10","BZ3_12","BZ3_16","BZ3_20"}},// BZ3
            {4,new List<string>{"BZIG_s6","BZIG_s8","BZIG_s10","BZIG_s12"}},// BZIG
            {5,new List<string>{"BS_6","BS_8","BS_10","BST_8","BST_10","BST_12"}},// BST
            {6,new List<string>{"hef25_X","hef40_X","hef50_X","hef65_X","hef80_X"}},// E
            {7,new List<string>{"ES_6","ES_8","ES_10"}},// ES
            {8,new List<string>{"BSZplus_10","BSZplus_12","BSZplus_16","BSZplus_20"}},// SZ
            {9,new List<string>{"BSZplus_10","BSZplus_12","BSZplus_16","BSZplus_20","BSZplus_24"}},// SZ/SK
            {10,new List<string>{"BSZplusSU_12","BSZplusSU_16","BSZplusSU_20"}},// BSZplus SU
            {11,new List<string>{"BSZplusSZ_10","BSZplusSZ_12","BSZplusSZ_16","BSZplusSZ_20","BSZplusSZ_24"}},// BSZplus SZ
            {12,new List<string>{"BSZplus_12"}},// BSZ 6 LK hole Edge
            {13,new List<string>{"BSZPlusL_10","BSZPlusL_12","BSZPlusL_16","BSZPlusL_20","BSZPlusL_24","BSZPlusL_27"}},// BSZplus LK
            {14,new List<string>{"BSZPlusLss_10","BSZPlusLss_12","BSZPlusLss_16","BSZPlusLss_24","BSZPlusLss_27"}},// BSZplus LK 2 Stahl 80
            {15,new List<string>{"VMZ_12"}},// VMZ Z
            {16,new List<string>{"VMZIG_6","VMZIG_8","VMZIG_10"}},// VMZ Z-IG
            {17,new List<string>{"VMA_M12"}},// VMA
            {18,new List<string>{"VMA_M12"}},// VMA ss
            {19,new List<string>{"VMIG_s5","VMIG_s6","VMIG_s8","VMIG_s10"}},// VMIG
            {20,new List<string>{"VMIG_s6","VMIG_s8","VMIG_s10"}},// VMIG ss
            {21,new List<string>{"VMKU_6","VMKU_8","VMKU_10","VMKU_12","VMKU_14","VMKU_16","VMKU_20","VMKU_24","VMKU_27","VMKU_30"}},// VMKu
            {22,new List<string>{"VMKU_5","VMKU_6","VMKU_8","VMKU_10","VMKU_12","VMKU_14","VMKU_16","VMKU_20","VMKU_24"}},// VMKu o24
            {23,new List<string>{"VZA_8","VZA_10","VZA_12","VZA_16","VZA_20","VZA_24","VZA_30","VZA_VMA"}},// VZA
            {24,new List<string>{"VZA_s8_15_60","VZA_s10_15_60","VZA_s12_15_90","VZA_s16_15_190","VZA_s20_15_170","VZA_s24_15_110"}},// VZA ss
            {25,new List<string>{"VZIG_6","VZIG_8","VZIG_10"}},// VZIG
            {26,new List<string>{"VZIG_10","VZIG_8"}},// VZIG ss
            {27,new List<string>{"VMBst_5","VMBst_6","VMBst_8"}},// VMBst
            {28,new List<string>{"BZ3_8","BZ3_10","BZ3_12","BZ3_16","BZ3_20","BZ3_10dyn","BZ3_12dyn","BZ3_16dyn"}},// BZ3+dyn
            {29,new List<string>{"BZ3_8","BZ3_10","BZ3_12","BZ3_16","BZ3_10dyn","BZ3_12dyn"}},// BZ3+dyn o20
            {30,new List<string>{"BT_6","BT_8","BT_10","BT_12","BT_14","BT_16","BT_20"}},// BT
            {31,new List<string>{"VBTss_6","VBTss_8","VBTss_10","VBTss_12","VBTss_16"}},// VBT ss
            {32,new List<string>{"BZplus_10","BZplus_12","BZplus_16","BZplus_20","BZplus_24","BZplus_27"}},// BZ3plus
            {33,new List<string>{"VMKUss_8","VMKUss_10","VMKUss_12","VMKUss_15","VMKUss_20","VMKUss_24","VMKUss_25","VMKUss_27","VMKUss_30","VMKUss_32"}},// VMKuss
            {34,new List<string>{"VMKUss_8","VMKUss_10","VMKUss_12","VMKUss_15","VMKUss_20","VMKUss_24","VMKU_25","VMKU_27","VMKU_30"}},// VMKusso30
            {35,new List<string>{"VQT_8","VQT_10","VQT_12","VQT_12","VQT_14","VQT_16","VQT_20","VQT_24","VQT_27"}},
            {36,new List<string>{"USB_6","USB_8","USB_10","USB_12","USB_16"}},
            {37, new List<string>{"SKR_6","SKR_8","SKR_10","SKR_12"}}
        };
        public static ObservableCollection<AnkerListe> AnkerListe = new ObservableCollection<AnkerListe>() {
        //BM KL 6.........................................................................................................
            new AnkerListe(1,"M6 hef 30",new ObservableCollection<string>{"BM_KL6"},new ObservableCollection<Stahlfestigkeiten>{
                new Stahlfestigkeiten(9.9,0.7219,495.0,800.0,810.0,660.0,dict.Single(d=>d.Key==1).Value[0],tfix_BM6hef30),
                new Stahlfestigkeiten(8.8,0.9219,475.6,640.0,810.0,660.0,dict.Single(d=>d.Key==1).Value[0],tfix_BM6hef30),
                new Stahlfestigkeiten(8.8,0.9219,475.6,640.0,810.0,660.0,dict.Single(d=>d.Key==1).Value[0],tfix_BM6hef30),
                new Stahlfestigkeiten(5.8,0.9219,393.9,450.0,540.0,440.0,dict.Single(d=>d.Key==1).Value[0],tfix_BM6hef30,new ObservableCollection<Aufzaehlung>(){ new Aufzaehlung("BM.Stahl.Abgedruckt",0)}),
                new Stahlfestigkeiten(4.6,0.9219,372.4,280.0,470.0,540.0,dict.Single(d=>d.Key==1).Value[0],tfix_BM6hef30)
            }),
            new AnkerListe(2,"M6 hef 40",new ObservableCollection<string>{"BM_KL6"},new ObservableCollection<Stahlfestigkeiten>{
                new Stahlfestigkeiten(9.9,0.7261,495.0,800.0,810.0,660.0,dict.Single(d=>d.Key==1).Value[3],tfix_BM6hef40),
                new Stahlfestigkeiten(8.8,0.9159,475.6,640.0,810.0,660.0,dict.Single(d=>d.Key==1).Value[3],tfix_BM6hef40),
                new Stahlfestigkeiten(8.8,0.9159,475.6,640.0,810.0,660.0,dict.Single(d=>d.Key==1).Value[3],tfix_BM6hef40),
                new Stahlfestigkeiten(5.8,0.9159,393.9,450.0,540.0,440.0,dict.Single(d=>d.Key==1).Value[3],tfix_BM6hef40,new ObservableCollection<Aufzaehlung>(){ new Aufzaehlung("BM.Stahl.Abgedruckt",0)}),
                new Stahlfestigkeiten(4.6,0.9159,372.4,280.0,470.0,540.0,dict.Single(d=>d.Key==1).Value[3],tfix_BM6hef40)
            }),
            new AnkerListe(3,"M8 hef 35",new ObservableCollection<string>{"BM_KL6"},new ObservableCollection<Stahlfestigkeiten>{
                new Stahlfestigkeiten(9.9,0.0,495.0,800.0,1052.0,867.0,dict.Single(d=>d.Key==2).Value[0],tfix_BM8hef35),
                new Stahlfestigkeiten(8.8,0.943,475.6,640.0,1052.0,867.0,dict.Single(d=>d.Key==2).Value[0],tfix_BM8hef35),
                new Stahlfestigkeiten(8.8,0.943,475.6,640.0,1052.0,867.0,dict.Single(d=>d.Key==2).Value[0],tfix_BM8hef35),
                new Stahlfestigkeiten(5.8,0.943,393.9,450.0,700.0,590.0,dict.Single(d=>d.Key==2).Value[0],tfix_BM8hef35,new ObservableCollection<Aufzaehlung>(){ new Aufzaehlung("BM.Stahl.Abgedruckt",0)}),
                new Stahlfestigkeiten(4.6,0.9464,372.4,280.0,633.0,695.0,dict.Single(d=>d.Key==2).Value[0],tfix_BM8hef35)
            }),
            new AnkerListe(4,"M8 hef 44",new ObservableCollection<string>{"BM_KL6"},new ObservableCollection<Stahlfestigkeiten>{
                new Stahlfestigkeiten(9.9,0.0,495.0,800.0,1052.0,867.0,dict.Single(d=>d.Key==2).Value[2],tfix_BM8hef44),
                new Stahlfestigkeiten(8.8,0.943,475.6,640.0,1052.0,867.0,dict.Single(d=>d.Key==2).Value[2],tfix_BM8hef44),
                new Stahlfestigkeiten(8.8,0.943,475.6,640.0,1052.0,867.0,dict.Single(d=>d.Key==2).Value[2],tfix_BM8hef44),
                new Stahlfestigkeiten(5.8,0.943,393.9,450.0,700.0,590.0,dict.Single(d=>d.Key==2).Value[2],tfix_BM8hef44,new ObservableCollection<Aufzaehlung>(){ new Aufzaehlung("BM.Stahl.Abgedruckt",0)}),
                new Stahlfestigkeiten(4.6,0.9464,372.4,280.0,633.0,695.0,dict.Single(d=>d.Key==2).Value[2],tfix_BM8hef44)
            })
        };
#else
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SU = setDim_BSZ_SU();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SUss = setDim_BSZ_SUss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_SUss = setDim_BSZ2_SUss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SUH = setDim_BSZ_SUH();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SK = setDim_BSZ_SK();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SKss = setDim_BSZ_SKss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_SKss = setDim_BSZ2_SKss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_LK = setDim_BSZ_LK();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_6 = setDim_BSZ_6();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_LKss = setDim_BSZ2_LKss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_Bss = setDim_BSZ_Bss();
        private static ObservableCollection<AnkerDimensionen> dim_VMZ = setDim_VMZ();
        private static ObservableCollection<AnkerDimensionen> dim_VMZdyn = setDim_VMZdyn();
        private static ObservableCollection<AnkerDimensionen> dim_VMZIG = setDim_VMZIG();
        private static ObservableCollection<AnkerDimensionen> dim_VMA = setDim_VMA();
        private static ObservableCollection<AnkerDimensionen> dim_VMAss = setDim_VMAss();
        private static ObservableCollection<AnkerDimensionen> dim_Leer = setDim_Leer();
        private static ObservableCollection<Stahlfestigkeiten> stahl_Leer = setStahl_Leer();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMA = setStahl_VMA();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMAss = setStahl_VMAss();
        private static ObservableCollection<Kopfform> kopfBSZ = setkopfBSZ();
        private static ObservableCollection<Kopfform> kopfBSZss = setkopfBSZss();
        private static ObservableCollection<Kopfform> kopfBSZ2ss = setkopfBSZ2ss();
        private static ObservableCollection<AnkerDimensionen> dim_VMIG = setDim_VMIG();
        private static ObservableCollection<AnkerDimensionen> dim_VMIGss50 = setDim_VMIGss50();
        private static ObservableCollection<AnkerDimensionen> dim_VMIGss70 = setDim_VMIGss70();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIG = setStahl_VMIG();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIGss = setStahl_VMIGss();
        private static ObservableCollection<AnkerDimensionen> dim_VMBst = setDim_VMBst();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst = setstahl_VMBst();
        private static ObservableCollection<AnkerDimensionen> dim_VMBst_o24 = setDim_VMBst_o24();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst_o24 = setstahl_VMBst_o24();
        private static ObservableCollection<AnkerDimensionen> dim_VZA50 = setDim_VZA50();
        private static ObservableCollection<AnkerDimensionen> dim_VZA = setDim_VZA();
        private static ObservableCollection<AnkerDimensionen> dim_VZA80 = setDim_VZA80();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VA = setStahl_VA();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VAss = setStahl_VAss();
        private static ObservableCollection<AnkerDimensionen> dim_VZIG = setDim_VZIG();
        private static ObservableCollection<AnkerDimensionen> dim_VZIG50 = setDim_VZIG50();
        private static ObservableCollection<AnkerDimensionen> dim_VZIG70 = setDim_VZIG70();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIGss = setStahl_VZIGss();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIG = setStahl_VZIG();
        private static Dictionary<int, List<string>> dict = getDict();
        public static ObservableCollection<AnkerListe> AnkerListe = setAnkerliste();
#endif

        //*******************************************************************************************************
        private static ObservableCollection<SprachenListe> setVerfuegbareSprachenTranslation() {
            return new ObservableCollection<SprachenListe>() {
                new SprachenListe("de-DE","/Images/Flaggen/Germany.png","Deutsch","ttDeutsch"),
                new SprachenListe("en-EN","/Images/Flaggen/Great_Britain.png","English","ttEnglisch")
            };
        }
        private static ObservableCollection<SprachenListe> setVerfuegbareSprachen() {
            ObservableCollection<SprachenListe> retVal = null;
            if (verfuegbareSprachen == null) {
                retVal = new ObservableCollection<SprachenListe>();
            } else {
                retVal = verfuegbareSprachen;
                for (int i = retVal.Count - 1; i >= 0; i--) {
                    retVal.RemoveAt(i);
                }
            }
            retVal.Add(new SprachenListe("de-DE", "/Images/Flaggen/Germany.png", "Deutsch", "ttDeutsch"));
            retVal.Add(new SprachenListe("en-EN", "/Images/Flaggen/Great_Britain.png", "English", "ttEnglisch"));
            if (intern) {
                retVal.Add(new SprachenListe("cs-CZ", "/Images/Flaggen/Czech_Republic.png", "Czech", "ttTschechisch"));
                retVal.Add(new SprachenListe("es-ES", "/Images/Flaggen/Spain.png", "Español", "ttSpanisch"));
                retVal.Add(new SprachenListe("fr-FR", "/Images/Flaggen/France.png", "Français", "ttFranzoesisch"));
                retVal.Add(new SprachenListe("hu-HU", "/Images/Flaggen/Hungary.png", "Magyar", "ttUngarisch"));
                retVal.Add(new SprachenListe("nl-NL", "/Images/Flaggen/Netherlands.png", "Nederlands", "ttNiederlaendisch"));
                retVal.Add(new SprachenListe("pl-PL", "/Images/Flaggen/Poland.png", "Polski", "ttPolnisch"));
                retVal.Add(new SprachenListe("pt-PT", "/Images/Flaggen/Portugal.png", "Português", "ttPortugiesisch"));
                retVal.Add(new SprachenListe("ru-RU", "/Images/Flaggen/Russia.png", "Русский", "ttRussisch"));
                retVal.Add(new SprachenListe("sk-SK", "/Images/Flaggen/Slovakia.png", "Slovensky", "ttSlovakisch"));
                retVal.Add(new SprachenListe("tr-TR", "/Images/Flaggen/Turkey.png", "Türkçe", "ttTuerkisch"));
            }
            return retVal;
        }
        private static ObservableCollection<AnkerDimensionen> setDim_B() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M6 hef 30",1),
                new AnkerDimensionen("M6 hef 40",2),
                new AnkerDimensionen("M6 hef 60",13),
                new AnkerDimensionen("M8 hef 35",3),
                new AnkerDimensionen("M8 hef 44",4),
                new AnkerDimensionen("M8 hef 70",14),
                new AnkerDimensionen("M10 hef 42",5),
                new AnkerDimensionen("M10 hef 48",6),
                new AnkerDimensionen("M10 hef 80",15),
                new AnkerDimensionen("M12 hef 50",7),
                new AnkerDimensionen("M12 hef 65",8),
                new AnkerDimensionen("M12 hef 100",16),
                new AnkerDimensionen("M16 hef 64",9),
                new AnkerDimensionen("M16 hef 82",10),
                new AnkerDimensionen("M16 hef 120",17),
                new AnkerDimensionen("M20 hef 78",11),
                new AnkerDimensionen("M20 hef 100",12),
                new AnkerDimensionen("M20 hef 115",18)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_Bfvz() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M8 hef 35",3),
                new AnkerDimensionen("M8 hef 44",4),
                new AnkerDimensionen("M8 hef 70",14),
                new AnkerDimensionen("M10 hef 42",5),
                new AnkerDimensionen("M10 hef 48",6),
                new AnkerDimensionen("M10 hef 80",15),
                new AnkerDimensionen("M12 hef 50",7),
                new AnkerDimensionen("M12 hef 65",8),
                new AnkerDimensionen("M12 hef 100",16),
                new AnkerDimensionen("M16 hef 64",9),
                new AnkerDimensionen("M16 hef 82",10),
                new AnkerDimensionen("M16 hef 120",17),
                new AnkerDimensionen("M20 hef 78",11),
                new AnkerDimensionen("M20 hef 100",12),
                new AnkerDimensionen("M20 hef 115",18)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_Bss() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M6 hef 30",1),
                new AnkerDimensionen("M6 hef 40",2),
                new AnkerDimensionen("M6 hef 60",13),
                new AnkerDimensionen("M8 hef 35",3),
                new AnkerDimensionen("M8 hef 44",4),
                new AnkerDimensionen("M8 hef 70",14),
                new AnkerDimensionen("M10 hef 42",5),
                new AnkerDimensionen("M10 hef 48",6),
                new AnkerDimensionen("M10 hef 80",15),
                new AnkerDimensionen("M12 hef 50",7),
                new AnkerDimensionen("M12 hef 65",8),
                new AnkerDimensionen("M12 hef 100",16),
                new AnkerDimensionen("M16 hef 64",9),
                new AnkerDimensionen("M16 hef 80",10),
                new AnkerDimensionen("M16 hef 120",17),
                new AnkerDimensionen("M20 hef 78",11),
                new AnkerDimensionen("M20 hef 100",12),
                new AnkerDimensionen("M20 hef 115",18)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_BZ3() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M8",1),
                new AnkerDimensionen("M10",2),
                new AnkerDimensionen("M12",3),
                new AnkerDimensionen("M16",4),
                new AnkerDimensionen("M20",5)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_BZ3dyn() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M10",2),
                new AnkerDimensionen("M12",3),
                new AnkerDimensionen("M16",4)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_BZIG() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M6",1),
                new AnkerDimensionen("M8",2),
                new AnkerDimensionen("M10",3),
                new AnkerDimensionen("M12",4)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_BZplus() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M8 hef 35",1),
                new AnkerDimensionen("M8 hef 46",2),                    
                new AnkerDimensionen("M10 hef 40",3),
                new AnkerDimensionen("M10 hef 60",4),
                new AnkerDimensionen("M12 hef 50",5),
                new AnkerDimensionen("M12 hef 70",6),
                new AnkerDimensionen("M16 hef 65",7),
                new AnkerDimensionen("M16 hef 85",8),
                new AnkerDimensionen("M20 hef 100",9),
                new AnkerDimensionen("M24 hef 115",10),
                new AnkerDimensionen("M27 hef 125",12)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_BZplusSS() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M8 hef 35",1),
                new AnkerDimensionen("M8 hef 46",2),
                new AnkerDimensionen("M10 hef 40",3),
                new AnkerDimensionen("M10 hef 60",4),
                new AnkerDimensionen("M12 hef 50",5),
                new AnkerDimensionen("M12 hef 70",6),
                new AnkerDimensionen("M16 hef 65",7),
                new AnkerDimensionen("M16 hef 85",8),
                new AnkerDimensionen("M20 hef 100",9),
                new AnkerDimensionen("M24 hef 125",11)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_E() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M6x30",1),
                new AnkerDimensionen("M8x30",2),
                new AnkerDimensionen("M8x40",3),
                new AnkerDimensionen("M10x40",4),
                new AnkerDimensionen("M12x50",5),
                new AnkerDimensionen("M12x80",6),
                new AnkerDimensionen("M16x65",7),
                new AnkerDimensionen("M16x80",8),
                new AnkerDimensionen("M20x80",9)
            };
        }
        private static ObservableCollection<Stahlfestigkeiten> setStahl_Evz() {
            return new ObservableCollection<Stahlfestigkeiten>() {
                new Stahlfestigkeiten("4.6",460,ref dim_E),
                new Stahlfestigkeiten("4.8",480,ref dim_E),
                new Stahlfestigkeiten("5.6",560,ref dim_E),
                new Stahlfestigkeiten("5.8",580,ref dim_E),
                new Stahlfestigkeiten("8.8",880,ref dim_E)
            };
        }
        private static ObservableCollection<Stahlfestigkeiten> setStahl_Ess() {
            ObservableCollection<Stahlfestigkeiten> retVal = null;
            if (stahl_Ess == null) {
                retVal = new ObservableCollection<Stahlfestigkeiten>();
            } else {
                retVal = stahl_Ess;
                for (int i = retVal.Count - 1; i >= 0; i--) {
                    retVal.RemoveAt(i);
                }
            }
            retVal.Add(new Stahlfestigkeiten("70",70,ref dim_E));
            if (intern) {
                retVal.Add(new Stahlfestigkeiten("80",80,ref dim_E));
            }
            return retVal;
        }
        private static ObservableCollection<AnkerDimensionen> setDim_ES() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M6x25",10),
                new AnkerDimensionen("M6x30",1),
                new AnkerDimensionen("M8x25",11),
                new AnkerDimensionen("M8x30",2),
                new AnkerDimensionen("M8x40",3),
                new AnkerDimensionen("M10x25",12),
                new AnkerDimensionen("M10x30",4),
                new AnkerDimensionen("M10x40",5),
                new AnkerDimensionen("M12x25",13),
                new AnkerDimensionen("M12x50",6),
                new AnkerDimensionen("M12x80",7),
                new AnkerDimensionen("M16x65",8),
                new AnkerDimensionen("M16x80",9)
            };
        }
        private static ObservableCollection<Stahlfestigkeiten> setStahl_ESvz() {
            return new ObservableCollection<Stahlfestigkeiten>() {
                new Stahlfestigkeiten("4.6",460,ref dim_ES),
                new Stahlfestigkeiten("4.8",480,ref dim_ES),
                new Stahlfestigkeiten("5.6",560,ref dim_ES),
                new Stahlfestigkeiten("5.8",580,ref dim_ES),
                new Stahlfestigkeiten("8.8",880,ref dim_ES)
            };
        }
        private static ObservableCollection<AnkerDimensionen> setDim_ESss() {
            return new ObservableCollection<AnkerDimensionen>() {
                new AnkerDimensionen("M6x30",1),
                new AnkerDimensionen("M8x30",2),
                new AnkerDimensionen("M8x40",3),
                new AnkerDimensionen("M10x40",5),
                new AnkerDimensionen("M12x50",6),
                new AnkerDimensionen("M12x80",7),
                new AnkerDimensionen("M16x65",8),
                new AnkerDimensionen("M16x80",9)
            };
        }
        private static ObservableCollection<Stahlfestigkeiten> setStahl_ESss() {
            ObservableCollection<Stahlfestigkeiten> retVal = null;
            if (stahl_ESss == null) {
                retVal = new ObservableCollection<Stahlfestigkeiten>();
            } else {
                retVal = stahl_ESss;
                for (int i = retVal.Count-1;i>=0;i--) {
                    retVal.RemoveAt(i);
                }
            }
            retVal.Add(new Stahlfestigkeiten("70",70,ref dim_ESss));
            if (intern) {
                retVal.Add(new Stahlfestigkeiten("80",80,ref dim_ESss));
            }
            return retVal;
        }
    }
}
