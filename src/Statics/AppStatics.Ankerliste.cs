/*
 * Builds the fixed catalogue of anchor entries that the static AppStatics class hands out. One
 * static method creates an ObservableCollection of AnkerListe objects and appends one entry after
 * another. Each entry is filled through its property setters plus setBild and setBeschreibungen.
 * The static firma value steers the result in two ways: a switch swaps the name suffix of five
 * entries when firma is 1, and blocks guarded by firma == 0 add seventeen further entries. Every
 * entry gets its steel grades as Stahlsorte objects built on static tables passed by reference,
 * and an empty entry with ID 0 always closes the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using System.Resources;
using AnchorDesign.Backend;

namespace AnchorDesign.Statics
{
    /// <summary>
    /// Hier werden verschiedene Standardwerte angezeigt
    /// </summary>
    public abstract partial class AppStatics
    {
        /// <summary>
        /// Returns a new collection on every call, with 30 entries for firma 0 and 13 for any other
        /// value, because the firma == 0 blocks are skipped. Worked example: with firma 1 the
        /// result runs 21000, 31000, 51000, 52000, 81000, 91000, 101000, 102000, 111000, 112000,
        /// 121000, 122000, 0, and five of these carry the case-1 suffix. With firma 2 the same 13
        /// IDs come back, but with the default suffixes. The collection stays local until the
        /// return, so no CollectionChanged handler can see the Add calls made while it is filled.
        /// </summary>
        private static ObservableCollection<AnkerListe> setAnkerliste()
        {
            // The first entry sits in the collection initializer so that the following Last()
            // calls already have an element to work on. Last() on an empty sequence throws
            // InvalidOperationException, so a new first entry must be added before its setters
            // run.
            ObservableCollection<AnkerListe> ankerliste = new ObservableCollection<AnkerListe>
            {
                new AnkerListe()
            };

            // Every ID here except the closing 0 fits group times 10000 plus variant times 1000:
            // 21000 is group 2 variant 1, and 142000 is group 14 variant 2. This method never
            // checks IDs for uniqueness. A new entry must therefore pick an ID that no other block
            // uses, including the blocks added only for firma 0.
            ankerliste.Last().AnkerID= 21000;
            // InternerAnker is true for just three entries, 22000, 93000 and 131000, and all three
            // are added only when firma is 0. Every entry that is reached with another firma value
            // has it false.
            ankerliste.Last().InternerAnker = false;
            // NameSchluessel is shared by a whole family, as 21000 through 43000 all use this key,
            // while NameSuffix tells the members apart. So the pair, not the key alone,
            // distinguishes entries.
            ankerliste.Last().NameSchluessel = "Bolzenanker2";

            // Firmenabhängige Namensangabe
            switch (firma)
            {
                // The suffix depends on firma: only the value 1 takes the first branch, while 0
                // and any other value fall to default. The same two-way switch appears for 31000,
                // 51000, 52000 and 81000; every other entry gets one fixed suffix.
                case 1:
                    ankerliste.Last().NameSuffix = "AN BZ3";
                    break;
                default:
                    ankerliste.Last().NameSuffix = "BZ3";
                    break;
            }

            // setBild receives the static dict by reference, and every entry in this method passes
            // that same variable. With ref the parameter aliases the field itself, so an
            // assignment to it inside setBild would replace dict for every entry set up
            // afterwards. In every block it runs after AnkerID, InternerAnker and both name fields
            // are set.
            ankerliste.Last().setBild(ref dict);
            // Each call gets a freshly built list of string keys, three to five of them in this
            // method. In every entry but the closing one, the mounting key follows the two
            // mounting flags below: ttDurch_u_Vorsteckmontage when both are true, and
            // Vorsteckmontage or Durchsteckmontage when only one is. The keys are typed by hand,
            // so changing a flag does not change this text.
            ankerliste.Last().setBeschreibungen(new List<String>(){"ttBolzenanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage"});
            // The four icon slots mirror flags set further down, by hand. crackedConcrete appears
            // exactly when PropGerissen is true, seismic32 with PropSeismic, fire32 with PropBrand
            // and dyna32 with PropDynamic. These icons are packed from slot 1 in that order, and
            // button_leer fills the rest. Example: 41000 has no seismic flag, so its fire icon
            // moves up to slot 2. The nutzung32 icon, used by 101000, 102000, 103000, 121000,
            // 122000 and 123000, always sits in slot 4, even when slot 3 is empty.
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerliste.Last().PropertyBild3 = "Images/img_fire32.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            // Chemisch and Mechanisch are opposite in every entry except the closing one, where
            // both are false. Every entry from 91000 onward, apart from the closing one, is
            // chemical, and every entry before 91000 is mechanical.
            ankerliste.Last().Chemisch = false;
            ankerliste.Last().Mechanisch = true;
            // In every entry but the closing one, at least one of the two mounting flags is true.
            // 61000, 62000, 63000, 81000 and 82000 set only Durchsteckmontage. The entries whose
            // description ends in the plain Vorsteckmontage key set only Vorsteckmontage.
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = true;

            // NurUngerissen equals PropUngerissen in every entry of this method, and both are true
            // only for 11000, 51000, 52000 and 131000. Neither is derived from the other here, so
            // changing one for an entry leaves the other as it was.
            ankerliste.Last().NurUngerissen = false;
            // The three thread flags are not exclusive. Most entries set exactly one, but 61000
            // sets AussenGewinde and OhneGewinde, 81000 sets all three, and the closing entry sets
            // none.
            ankerliste.Last().AussenGewinde = true;
            ankerliste.Last().InnenGewinde = false;
            ankerliste.Last().OhneGewinde = false;

            // The head flags also allow several at once. 51000, 52000, 81000, 82000, 92000,
            // 102000, 112000, 122000 and 142000 set all three, the closing entry sets none, and
            // every other entry sets exactly one.
            ankerliste.Last().SenkKopf = false;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = false;

            // PropGerissen and PropUngerissen are opposite in every entry except the closing one,
            // where both are false. The description key chosen above, ttgerissenerBeton or
            // ttungerissenerBeton, follows the same split in each entry.
            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = true;
            ankerliste.Last().PropBrand = true;
            // PropMehrfach is true only for 11000, 51000, 52000 and 81000, and none of the four
            // icon slots stands for it.
            ankerliste.Last().PropMehrfach = false;

            // PropDynamic is true only here and for 93000. These are the two entries whose suffix
            // ends in dyn, and they use their own tables dim_BZ3dyn and dim_VMZdyn.
            ankerliste.Last().PropDynamic = false;

              // Each Stahlsorte gets a grade key, a number and a table field. Each key always
              // comes with the same number in this method: Stahl_verzinkt 100,
              // Stahl_diffusionsverzinkt 200, Stahl_feuerverzinkt 300, Edelstahl_A2 400,
              // Edelstahl_A4 500, Edelstahl_HCR 600 and Betonstahl 1000. In every list the numbers
              // rise. Here all three grades share dim_BZ3. The table is passed with ref, so an
              // assignment to that parameter inside the constructor would change what every later
              // Stahlsorte on this field receives.
              ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZ3),
                new Stahlsorte("Edelstahl_A4", 500, ref dim_BZ3),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZ3),
            };

            // Entries inside firma == 0 blocks exist only for that value. Because the collection
            // keeps insertion order, skipping them shifts the index of everything that follows.
            // For example, 31000 sits at index 2 for firma 0 but at index 1 for any other value.
            // Code that looks entries up should therefore use AnkerID rather than position.
            if (firma == 0)
            {
                // Each new entry is appended first and only then configured through Last().
                // Without the Add, all the setters below would go to the previous entry and
                // overwrite it.
                ankerliste.Add(new AnkerListe());

                // 22000 takes the next variant number after 21000 within group 2. Like every entry
                // inside a firma == 0 block, it is missing from the list for any other firma
                // value.
                ankerliste.Last().AnkerID= 22000;
                ankerliste.Last().InternerAnker = true;
                ankerliste.Last().NameSchluessel = "Bolzenanker2";
                // No firma switch is needed here: this block runs only for firma 0, where the
                // switch would pick its default branch anyway.
                ankerliste.Last().NameSuffix = "BZ3 dyn";

                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttBolzenanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/img_fire32.png";
                // Slot 4 takes the dynamic icon because slots 1 to 3 already hold the cracked,
                // seismic and fire icons.
                ankerliste.Last().PropertyBild4 = "Images/img_dyna32.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = true;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = true;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = true;

                // Keys and numbers match 21000, but all three grades use dim_BZ3dyn instead of
                // dim_BZ3.
                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZ3dyn),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_BZ3dyn),
                    new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZ3dyn),
                };
            }

            // 31000 is added for every firma value and sets exactly the same flags and icons as
            // 21000. It differs only in suffix, ID and its list of four grades.
            ankerliste.Add(new AnkerListe());

            ankerliste.Last().AnkerID= 31000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Bolzenanker2";

            // Firmenabhängige Namensangabe
            switch (firma)
            {
                case 1:
                    ankerliste.Last().NameSuffix = "AN BZ plus";
                    break;
                default:
                    ankerliste.Last().NameSuffix = "BZ plus";
                    break;
            }

            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttBolzenanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerliste.Last().PropertyBild3 = "Images/img_fire32.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            ankerliste.Last().Chemisch = false;
            ankerliste.Last().Mechanisch = true;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = true;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = true;
            ankerliste.Last().InnenGewinde = false;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = false;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = false;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = true;
            ankerliste.Last().PropBrand = true;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

             // Unlike 21000, the grades are split over two tables. The two Stahl_ grades (100 and
             // 200) use dim_BZplus, and the two Edelstahl_ grades (500 and 600) use dim_BZplusSS.
             ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZplus),
                new Stahlsorte("Stahl_diffusionsverzinkt", 200, ref dim_BZplus),
                new Stahlsorte("Edelstahl_A4", 500, ref dim_BZplusSS),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZplusSS),
            };

            // For firma 0, three variants follow: 41000, 42000 and 43000. They differ from one
            // another only in suffix, in one description key and in which single head flag is
            // true. Compared with 31000, they set InnenGewinde instead of AussenGewinde and leave
            // PropSeismic false, which is why their fire icon sits in slot 2.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 41000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Bolzenanker2";
                ankerliste.Last().NameSuffix = "BZ-IG + MU-IG";

                ankerliste.Last().setBild(ref dict);
                // Five keys here, with the head key third; it names the same head as the single
                // head flag set below.
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttBolzenanker", "ttmitInnengewinde", "ttKopfBolzen", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_fire32.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = true;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = false;
                ankerliste.Last().PropBrand = true;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                // All three variants 41000 to 43000 pass the same dim_BZIG field for every grade,
                // so an edit to that table reaches nine Stahlsorte objects at once.
                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZIG),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_BZIG),
                    new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZIG),
                };

                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 42000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Bolzenanker2";
                ankerliste.Last().NameSuffix = "BZ-IG + S-IG";

                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttBolzenanker", "ttmitInnengewinde", "ttKopfSchraube", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_fire32.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = true;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = false;
                // 42000 sets SchraubenKopf instead of BolzenKopf, and 43000 below sets SenkKopf
                // instead.
                ankerliste.Last().BolzenKopf = false;
                ankerliste.Last().SchraubenKopf = true;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = false;
                ankerliste.Last().PropBrand = true;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZIG),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_BZIG),
                    new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZIG),
                };

                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 43000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Bolzenanker2";
                ankerliste.Last().NameSuffix = "BZ-IG + SK-IG";

                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttBolzenanker", "ttmitInnengewinde", "ttKopfSenk", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_fire32.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = true;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = true;
                ankerliste.Last().BolzenKopf = false;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = false;
                ankerliste.Last().PropBrand = true;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZIG),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_BZIG),
                    new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZIG),
                };
            }

            // 11000 is appended here, after the 4x000 entries, so the collection is not ordered by
            // AnkerID. For firma 0 the IDs run 21000, 22000, 31000, 41000, 42000, 43000, 11000,
            // 51000 and onward. Its NameSchluessel also differs from the Bolzenanker2 key of the
            // entries before it.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 11000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Bolzenanker";
                ankerliste.Last().NameSuffix = "B";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttBolzenanker", "ttungerissenerBeton", "ttMehrfachbefestigung", "ttDurch_u_Vorsteckmontage" });
                // All four slots are empty because none of PropGerissen, PropSeismic, PropBrand or
                // PropDynamic is set for this entry.
                ankerliste.Last().PropertyBild1 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = true;
                ankerliste.Last().AussenGewinde = true;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = false;
                ankerliste.Last().PropUngerissen = true;
                ankerliste.Last().PropSeismic = false;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = true;

                ankerliste.Last().PropDynamic = false;

                // Six grades, the longest grade list in this method, spread over three tables:
                // dim_B for 100 and 200, dim_Bfvz for 300 and dim_Bss for 400 to 600.
                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_B),
                    new Stahlsorte("Stahl_diffusionsverzinkt", 200, ref dim_B),
                    new Stahlsorte("Stahl_feuerverzinkt", 300, ref dim_Bfvz),
                    new Stahlsorte("Edelstahl_A2", 400, ref dim_Bss),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_Bss),
                    new Stahlsorte("Edelstahl_HCR", 600, ref dim_Bss),
                };
            }

            // 51000 is added for every firma value. Together with 52000, it is one of two entries
            // that allow only Vorsteckmontage and set InnenGewinde and all three head flags while
            // being limited to PropUngerissen.
            ankerliste.Add(new AnkerListe());

            ankerliste.Last().AnkerID= 51000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Einschlaganker";

            // Firmenabhängige Namensangabe
            switch (firma)
            {
                case 1:
                    ankerliste.Last().NameSuffix = "AN";
                    break;
                default:
                    ankerliste.Last().NameSuffix = "E";
                    break;
            }

            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttEinschlaganker", "ttungerissenerBeton", "ttMehrfachbefestigung", "Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            ankerliste.Last().Chemisch = false;
            ankerliste.Last().Mechanisch = true;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = false;

            ankerliste.Last().NurUngerissen = true;
            ankerliste.Last().AussenGewinde = false;
            ankerliste.Last().InnenGewinde = true;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = true;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = true;

            ankerliste.Last().PropGerissen = false;
            ankerliste.Last().PropUngerissen = true;
            ankerliste.Last().PropSeismic = false;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = true;

            ankerliste.Last().PropDynamic = false;

            // The Stahl_ grade uses stahl_Evz, and both Edelstahl_ grades share stahl_Ess. 52000
            // below follows the same pattern with its own two fields.
            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_Evz),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_Ess),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_Ess),
            };

            ankerliste.Add(new AnkerListe());

            // 52000 copies every flag, icon and description key of 51000. Only NameSchluessel, the
            // suffix and the two steel tables differ.
            ankerliste.Last().AnkerID= 52000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Einschlaganker2";

            // Firmenabhängige Namensangabe
            switch (firma)
            {
                case 1:
                    ankerliste.Last().NameSuffix = "AN ES";
                    break;
                default:
                    ankerliste.Last().NameSuffix = "ES";
                    break;
            }

            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttEinschlaganker", "ttungerissenerBeton", "ttMehrfachbefestigung", "Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            ankerliste.Last().Chemisch = false;
            ankerliste.Last().Mechanisch = true;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = false;

            ankerliste.Last().NurUngerissen = true;
            ankerliste.Last().AussenGewinde = false;
            ankerliste.Last().InnenGewinde = true;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = true;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = true;

            ankerliste.Last().PropGerissen = false;
            ankerliste.Last().PropUngerissen = true;
            ankerliste.Last().PropSeismic = false;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = true;

            ankerliste.Last().PropDynamic = false;

            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_ESvz),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_ESss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_ESss),
            };

            // For firma 0, the three Schwerlastanker entries 61000, 62000 and 63000 follow. They
            // share PropGerissen, PropSeismic and PropBrand and allow only Durchsteckmontage. They
            // differ in thread and head flags, in the head description key and, for 63000, in the
            // steel tables.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 61000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Schwerlastanker";
                ankerliste.Last().NameSuffix = "SZ-B";

                ankerliste.Last().setBild(ref dict);
                // Four keys, with the head key last here instead of in third place as in 41000 to
                // 43000.
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttSchwerlastanker", "ttgerissenerBeton", "Durchsteckmontage", "ttKopfBolzen" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/img_fire32.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = false;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                // 61000 is the only entry with AussenGewinde and OhneGewinde both true and
                // InnenGewinde false.
                ankerliste.Last().AussenGewinde = true;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = true;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = true;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                // Only two grades, 100 and 500, are offered. 61000 and 62000 use dim_SZ and
                // dim_SZss, while 63000 has its own pair, dim_SZSK and dim_SZSKss.
                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_SZ),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_SZss),
                };

                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 62000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Schwerlastanker";
                ankerliste.Last().NameSuffix = "SZ-S";

                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttSchwerlastanker", "ttgerissenerBeton", "Durchsteckmontage", "ttKopfSchraube" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/img_fire32.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = false;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = true;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = false;
                ankerliste.Last().SchraubenKopf = true;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = true;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_SZ),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_SZss),
                };

                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 63000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Schwerlastanker";
                ankerliste.Last().NameSuffix = "SZ-SK";

                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttSchwerlastanker", "ttgerissenerBeton", "Durchsteckmontage", "ttKopfSenk" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/img_fire32.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = false;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = true;

                ankerliste.Last().SenkKopf = true;
                ankerliste.Last().BolzenKopf = false;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = true;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_SZSK),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_SZSKss),
                };
            }

            // 81000 is added for every firma value, and its suffix comes from the firma switch. No
            // 7x000 ID exists in this method; the group numbers jump from 6 to 8.
            ankerliste.Add(new AnkerListe());

            ankerliste.Last().AnkerID= 81000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Betonschraube";

            // Firmenabhängige Namensangabe
            switch (firma)
            {
                case 1:
                    ankerliste.Last().NameSuffix = "TSM";
                    break;
                default:
                    ankerliste.Last().NameSuffix = "BSZ";
                    break;
            }

            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttBetonschraube", "ttgerissenerBeton", "ttMehrfachbefestigung", "Durchsteckmontage", "" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerliste.Last().PropertyBild3 = "Images/img_fire32.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            ankerliste.Last().Chemisch = false;
            ankerliste.Last().Mechanisch = true;
            ankerliste.Last().Vorsteckmontage = false;
            ankerliste.Last().Durchsteckmontage = true;

            ankerliste.Last().NurUngerissen = false;
            // All three thread flags are true here, and so are all three head flags below. This is
            // the only entry with every thread flag set.
            ankerliste.Last().AussenGewinde = true;
            ankerliste.Last().InnenGewinde = true;
            ankerliste.Last().OhneGewinde = true;

            ankerliste.Last().SenkKopf = true;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = true;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = true;
            ankerliste.Last().PropBrand = true;
            ankerliste.Last().PropMehrfach = true;

            ankerliste.Last().PropDynamic = false;

            // Here the tables are the kopf fields: kopfBSZ for the Stahl_ grade and kopfBSZss for
            // the Edelstahl_ grade.
            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref kopfBSZ),
                new Stahlsorte("Edelstahl_A4", 500, ref kopfBSZss),
            };

            // 82000 is added for firma 0 only. It keeps the icons, mounting flags and the cracked,
            // seismic and fire flags of 81000. It differs by setting only OhneGewinde, leaving
            // PropMehrfach false and offering a single grade.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 82000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Betonschraube";
                ankerliste.Last().NameSuffix = "BSZ2";

                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttBetonschraube", "ttgerissenerBeton", "ttMehrfachbefestigung", "Durchsteckmontage", "" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/img_fire32.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = false;
                ankerliste.Last().Mechanisch = true;
                ankerliste.Last().Vorsteckmontage = false;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = true;

                ankerliste.Last().SenkKopf = true;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = true;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = true;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                // A one-element list: only Edelstahl_A4 with number 500, on kopfBSZ2ss.
                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
                {
                    new Stahlsorte("Edelstahl_A4", 500, ref kopfBSZ2ss),
                };
            }

            // 91000, added for every firma value, is the first chemical entry: Chemisch is true
            // and Mechanisch false. PropBrand is not set, which leaves icon slot 3 empty.
            ankerliste.Add(new AnkerListe());

            ankerliste.Last().AnkerID= 91000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Injektionssystem";
            ankerliste.Last().NameSuffix = "VMZ + VMZ-A";
            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttVerbundspreizanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            ankerliste.Last().Chemisch = true;
            ankerliste.Last().Mechanisch = false;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = true;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = true;
            ankerliste.Last().InnenGewinde = false;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = false;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = false;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = true;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

            // All five grades share the single table dim_VMZ, Stahl_ and Edelstahl_ alike. 92000
            // and 93000 below do the same with dim_VMZIG and dim_VMZdyn.
            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_VMZ),
                new Stahlsorte("Stahl_diffusionsverzinkt", 200, ref dim_VMZ),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref dim_VMZ),
                new Stahlsorte("Edelstahl_A4", 500, ref dim_VMZ),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_VMZ),
            };

            // Two more entries follow for firma 0. 92000 sets InnenGewinde, allows Vorsteckmontage
            // only and sets all head flags. 93000 is an internal entry that repeats 91000 except
            // for InternerAnker, PropDynamic, the dynamic icon in slot 3 and a shorter grade list.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 92000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Injektionssystem";
                ankerliste.Last().NameSuffix = "VMZ + VMZ-IG";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttVerbundspreizanker", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = true;
                ankerliste.Last().Mechanisch = false;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = false;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = true;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = true;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = true;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = false;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_VMZIG),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_VMZIG),
                    new Stahlsorte("Edelstahl_HCR", 600, ref dim_VMZIG),
                };

                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID= 93000;
                ankerliste.Last().InternerAnker = true;
                ankerliste.Last().NameSchluessel = "Injektionssystem";
                ankerliste.Last().NameSuffix = "VMZ + VMZ-A dyn";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttVerbundspreizanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/img_dyna32.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = true;
                ankerliste.Last().Mechanisch = false;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = true;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = true;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = true;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref dim_VMZdyn),
                    new Stahlsorte("Edelstahl_A4", 500, ref dim_VMZdyn),
                    new Stahlsorte("Edelstahl_HCR", 600, ref dim_VMZdyn),
                };
            }

            // 101000, 102000 and 103000 form the first of three matching sets; the others are
            // 111000 to 113000 and 121000 to 123000. Each set has an AussenGewinde entry, an
            // InnenGewinde entry and, for firma 0 only, an OhneGewinde entry with a single
            // Betonstahl grade.
            ankerliste.Add(new AnkerListe());
            
            ankerliste.Last().AnkerID = 101000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Injektionssystem";
            ankerliste.Last().NameSuffix = "VMH + VM-A";
            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttGewindestange", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            // Slot 4 holds nutzung32 while slot 3 stays empty. No flag in this method stands for
            // that icon, and 111000 to 113000 leave slot 4 empty instead.
            ankerliste.Last().PropertyBild4 = "Images/img_nutzung32.png";

            ankerliste.Last().Chemisch = true;
            ankerliste.Last().Mechanisch = false;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = true;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = true;
            ankerliste.Last().InnenGewinde = false;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = false;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = false;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = true;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

            // stahl_VMA and stahl_VMAss are reused by 111000 and 121000. So the three
            // AussenGewinde entries of these sets share the same tables and the same five grades:
            // 100, 300, 400, 500 and 600.
            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VMA),
                new Stahlsorte("Edelstahl_A2", 400, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMAss),
            };

            // 102000 and its counterparts 112000 and 122000 all set InnenGewinde, allow
            // Vorsteckmontage only, set every head flag and leave PropSeismic false.
            ankerliste.Add(new AnkerListe());
            
            ankerliste.Last().AnkerID = 102000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Injektionssystem";
            ankerliste.Last().NameSuffix = "VMH + VMU-IG";
            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/img_nutzung32.png";

            ankerliste.Last().Chemisch = true;
            ankerliste.Last().Mechanisch = false;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = false;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = false;
            ankerliste.Last().InnenGewinde = true;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = true;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = true;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = false;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

            // stahl_VMIG and stahl_VMIGss are likewise shared with 112000 and 122000.
            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMIG),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMIGss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMIGss),
            };

            // 103000 is added for firma 0 only. With OhneGewinde, BolzenKopf and PropSeismic set,
            // it matches 113000 and 123000.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID = 103000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Injektionssystem";
                ankerliste.Last().NameSuffix = "VMH + B500";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttBetonstahl", "ttgerissenerBeton", "Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/img_nutzung32.png";

                ankerliste.Last().Chemisch = true;
                ankerliste.Last().Mechanisch = false;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = false;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = true;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                // One Betonstahl grade with number 1000 on stahl_VMBst. 123000 passes the same
                // field, while 113000 uses stahl_VMBst_o24.
                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Betonstahl", 1000, ref stahl_VMBst),
                };
            }

            // 111000 repeats the flags, description keys and steel tables of 101000 for every
            // firma value. Only the suffix and the empty slot 4 differ.
            ankerliste.Add(new AnkerListe());
            
            ankerliste.Last().AnkerID = 111000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Injektionssystem";
            ankerliste.Last().NameSuffix = "VMU plus + VM-A";
            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttGewindestange", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            ankerliste.Last().Chemisch = true;
            ankerliste.Last().Mechanisch = false;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = true;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = true;
            ankerliste.Last().InnenGewinde = false;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = false;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = false;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = true;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VMA),
                new Stahlsorte("Edelstahl_A2", 400, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMAss),
            };

            // 112000 mirrors 102000 in flags, description keys and tables, again with slot 4 left
            // empty.
            ankerliste.Add(new AnkerListe());
            
            ankerliste.Last().AnkerID = 112000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Injektionssystem";
            ankerliste.Last().NameSuffix = "VMU plus + VMU-IG";
            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            ankerliste.Last().Chemisch = true;
            ankerliste.Last().Mechanisch = false;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = false;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = false;
            ankerliste.Last().InnenGewinde = true;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = true;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = true;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = false;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMIG),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMIGss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMIGss),
            };

            // 113000 is added for firma 0 only and mirrors 103000, but with its own Betonstahl
            // table and an empty slot 4.
            if (firma == 0)
            {

                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID = 113000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Injektionssystem";
                ankerliste.Last().NameSuffix = "VMU plus + B500";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttBetonstahl", "ttgerissenerBeton", "Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = true;
                ankerliste.Last().Mechanisch = false;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = false;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = true;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Betonstahl", 1000, ref stahl_VMBst_o24),
                };
            }

            // 121000 repeats 101000 in every property except its suffix, nutzung32 icon included.
            ankerliste.Add(new AnkerListe());
            
            ankerliste.Last().AnkerID = 121000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Injektionssystem";
            ankerliste.Last().NameSuffix = "VME plus + VM-A";
            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttGewindestange", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/img_nutzung32.png";

            ankerliste.Last().Chemisch = true;
            ankerliste.Last().Mechanisch = false;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = true;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = true;
            ankerliste.Last().InnenGewinde = false;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = false;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = false;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = true;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VMA),
                new Stahlsorte("Edelstahl_A2", 400, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMAss),
            };

            // 122000 likewise repeats 102000 except for the suffix.
            ankerliste.Add(new AnkerListe());
            
            ankerliste.Last().AnkerID = 122000;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "Injektionssystem";
            ankerliste.Last().NameSuffix = "VME plus + VMU-IG";
            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/img_nutzung32.png";

            ankerliste.Last().Chemisch = true;
            ankerliste.Last().Mechanisch = false;
            ankerliste.Last().Vorsteckmontage = true;
            ankerliste.Last().Durchsteckmontage = false;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = false;
            ankerliste.Last().InnenGewinde = true;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = true;
            ankerliste.Last().BolzenKopf = true;
            ankerliste.Last().SchraubenKopf = true;

            ankerliste.Last().PropGerissen = true;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = false;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
            {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMIG),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMIGss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMIGss),
            };

            // 123000 repeats 103000 except for the suffix, down to the shared stahl_VMBst field.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID = 123000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Injektionssystem";
                ankerliste.Last().NameSuffix = "VME plus + B500";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttInjektionssystem", "ttBetonstahl", "ttgerissenerBeton", "Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/img_nutzung32.png";

                ankerliste.Last().Chemisch = true;
                ankerliste.Last().Mechanisch = false;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = false;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = true;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>()
                {
                    new Stahlsorte("Betonstahl", 1000, ref stahl_VMBst),
                };
            }

            // 131000 has its own firma == 0 block. It is the only chemical entry limited to
            // PropUngerissen, all of its icon slots are empty, and it is one of the three entries
            // with InternerAnker true.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID = 131000;
                ankerliste.Last().InternerAnker = true;
                ankerliste.Last().NameSchluessel = "Verbundanker";
                ankerliste.Last().NameSuffix = "V + V-A";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttVerbundanker", "ttAnkerstange", "ttungerissenerBeton", "Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = true;
                ankerliste.Last().Mechanisch = false;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = false;

                ankerliste.Last().NurUngerissen = true;
                ankerliste.Last().AussenGewinde = true;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = false;
                ankerliste.Last().PropUngerissen = true;
                ankerliste.Last().PropSeismic = false;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                // stahl_VA and stahl_VAss are shared with 141000, which offers the same four
                // grades.
                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VA),
                    new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VA),
                    new Stahlsorte("Edelstahl_A4", 500, ref stahl_VAss),
                    new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VAss),
                };
            }

            // 141000 and 142000 follow in a separate firma == 0 block. 141000 matches 131000 in
            // thread, head and mounting flags but is set up for PropGerissen and PropSeismic, with
            // the matching icons.
            if (firma == 0)
            {
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID = 141000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Verbundanker";
                ankerliste.Last().NameSuffix = "VZ + V-A";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttVerbundanker", "ttAnkerstange", "ttgerissenerBeton", "Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/img_seismic32.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = true;
                ankerliste.Last().Mechanisch = false;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = false;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = true;
                ankerliste.Last().InnenGewinde = false;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = false;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = false;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = true;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VA),
                    new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VA),
                    new Stahlsorte("Edelstahl_A4", 500, ref stahl_VAss),
                    new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VAss),
                };

                // 142000 is the InnenGewinde counterpart of 141000. It sets all head flags and has
                // its own tables, stahl_VZIG and stahl_VZIGss.
                ankerliste.Add(new AnkerListe());

                ankerliste.Last().AnkerID = 142000;
                ankerliste.Last().InternerAnker = false;
                ankerliste.Last().NameSchluessel = "Verbundanker";
                ankerliste.Last().NameSuffix = "VZ + VZ-IG";
                ankerliste.Last().setBild(ref dict);
                ankerliste.Last().setBeschreibungen(new List<String>() { "ttVerbundanker", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
                ankerliste.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
                ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
                ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

                ankerliste.Last().Chemisch = true;
                ankerliste.Last().Mechanisch = false;
                ankerliste.Last().Vorsteckmontage = true;
                ankerliste.Last().Durchsteckmontage = false;

                ankerliste.Last().NurUngerissen = false;
                ankerliste.Last().AussenGewinde = false;
                ankerliste.Last().InnenGewinde = true;
                ankerliste.Last().OhneGewinde = false;

                ankerliste.Last().SenkKopf = true;
                ankerliste.Last().BolzenKopf = true;
                ankerliste.Last().SchraubenKopf = true;

                ankerliste.Last().PropGerissen = true;
                ankerliste.Last().PropUngerissen = false;
                ankerliste.Last().PropSeismic = false;
                ankerliste.Last().PropBrand = false;
                ankerliste.Last().PropMehrfach = false;

                ankerliste.Last().PropDynamic = false;

                ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
                {
                    new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VZIG),
                    new Stahlsorte("Edelstahl_A4", 500, ref stahl_VZIGss),
                    new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VZIGss),
                };
            }

            // The closing entry is appended for every firma value, so it is always last. It has
            // AnkerID 0, no flags set, button_leer in all four slots and a single Stahlsorte with
            // number 0. A new entry has to be inserted above this block to keep it last.
            ankerliste.Add(new AnkerListe());
            
            ankerliste.Last().AnkerID = 0;
            ankerliste.Last().InternerAnker = false;
            ankerliste.Last().NameSchluessel = "";
            ankerliste.Last().NameSuffix = "";
            ankerliste.Last().setBild(ref dict);
            ankerliste.Last().setBeschreibungen(new List<String>() { "", "", "", "" });
            ankerliste.Last().PropertyBild1 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild2 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild3 = "Images/button_leer.png";
            ankerliste.Last().PropertyBild4 = "Images/button_leer.png";

            ankerliste.Last().Chemisch = false;
            ankerliste.Last().Mechanisch = false;
            ankerliste.Last().Vorsteckmontage = false;
            ankerliste.Last().Durchsteckmontage = false;

            ankerliste.Last().NurUngerissen = false;
            ankerliste.Last().AussenGewinde = false;
            ankerliste.Last().InnenGewinde = false;
            ankerliste.Last().OhneGewinde = false;

            ankerliste.Last().SenkKopf = false;
            ankerliste.Last().BolzenKopf = false;
            ankerliste.Last().SchraubenKopf = false;

            ankerliste.Last().PropGerissen = false;
            ankerliste.Last().PropUngerissen = false;
            ankerliste.Last().PropSeismic = false;
            ankerliste.Last().PropBrand = false;
            ankerliste.Last().PropMehrfach = false;

            ankerliste.Last().PropDynamic = false;

            // The single grade uses stahl_Leer and the number 0, which no other Stahlsorte in this
            // method uses.
            ankerliste.Last().StahlSorten = new ObservableCollection<Stahlsorte>
            {
                new Stahlsorte("", 0, ref stahl_Leer),
            };

            // The caller receives the collection with all AnkerListe and Stahlsorte objects built
            // during this call; a second call builds fresh objects again.
            return ankerliste;
        }
    }
}
