/*
 * Builds the static selection data for several anchor types. Each setDim_* method returns a fresh
 * list of dimensions (text and id), and each set*stahl* method returns steel grades that each take
 * one dimension field by ref. getDict maps ids to product image paths. intern_reload rebuilds the
 * lists whose content depends on the intern flag and then the language list, keeping the user's
 * two language choices. A dimension field must hold its list before the steel method that passes
 * it is called.
 */
using AnchorDesign.Backend;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace AnchorDesign.Statics
{
    /// <summary>
    /// abstract class AppStatics
    /// 
    /// Enthält diverse Methoden und Variablen
    /// </summary>
    public abstract partial class AppStatics
    {
        #region EigenschaftenAnkerVMA
        /// <summary>
        /// Ids run 1 to 10 without gaps, so id n sits at position n-1: ø 20 has id 6 and position
        /// 5.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMBst()
        {

            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("ø 8", 1),
                new AnkerDimensionen("ø 10", 2),
                new AnkerDimensionen("ø 12", 3),
                new AnkerDimensionen("ø 14", 4),
                new AnkerDimensionen("ø 16", 5),
                new AnkerDimensionen("ø 20", 6),
                new AnkerDimensionen("ø 24", 7),
                new AnkerDimensionen("ø 25", 8),
                new AnkerDimensionen("ø 28", 9),
                new AnkerDimensionen("ø 32", 10)
            };
        }
        /// <summary>
        /// dim_VMBst goes in by ref, so each grade constructor sees the field as it is at this
        /// call; setDim_VMBst's result must already be stored in dim_VMBst. Both grades take the
        /// same field.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setstahl_VMBst()
        {
            return new ObservableCollection<Stahlfestigkeiten>()
            {
                new Stahlfestigkeiten("B500B", 108, ref dim_VMBst),
                new Stahlfestigkeiten("B500C", 115, ref dim_VMBst)

            };

        }
        /// <summary>
        /// The ø 24 entry of setDim_VMBst is left out but the other ids stay, so id 7 is missing
        /// and position 6 holds ø 25 with id 8; position and id differ from there on.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMBst_o24()
        {

            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("ø 8", 1),
                new AnkerDimensionen("ø 10", 2),
                new AnkerDimensionen("ø 12", 3),
                new AnkerDimensionen("ø 14", 4),
                new AnkerDimensionen("ø 16", 5),
                new AnkerDimensionen("ø 20", 6),
                new AnkerDimensionen("ø 25", 8),
                new AnkerDimensionen("ø 28", 9),
                new AnkerDimensionen("ø 32", 10)

            };
        }
        /// <summary>
        /// Same grades as setstahl_VMBst, but bound to dim_VMBst_o24, so neither grade offers ø 24;
        /// dim_VMBst_o24 must be set first.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setstahl_VMBst_o24()
        {
            return new ObservableCollection<Stahlfestigkeiten>()
            {
                new Stahlfestigkeiten("B500B", 108, ref dim_VMBst_o24),
                new Stahlfestigkeiten("B500C", 115, ref dim_VMBst_o24)

            };

        }
        #endregion
        #region EigenschaftenAnkerVZA
        /// <summary>
        /// A single entry, M30 with the same id 7 it has in setDim_VZA, so that id means the same
        /// size under every grade.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZA50()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M30", 7)
            };
        }
        /// <summary>
        /// Seven thread sizes, ids 1 to 7 without gaps, M8 at position 0.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZA()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M8", 1),
                new AnkerDimensionen("M10", 2),
                new AnkerDimensionen("M12", 3),
                new AnkerDimensionen("M16", 4),
                new AnkerDimensionen("M20", 5),
                new AnkerDimensionen("M24", 6),
                new AnkerDimensionen("M30", 7),

            };
        }
        /// <summary>
        /// setDim_VZA cut after M24 (id 6); M30 is not offered here.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZA80()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M8", 1),
                new AnkerDimensionen("M10", 2),
                new AnkerDimensionen("M12", 3),
                new AnkerDimensionen("M16", 4),
                new AnkerDimensionen("M20", 5),
                new AnkerDimensionen("M24", 6)
            };
        }
        /// <summary>
        /// Both grades take the full dim_VZA list, so they differ only by name and number.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VA()
        {
            return new ObservableCollection<Stahlfestigkeiten>()
            {
                new Stahlfestigkeiten("5.8", 580, ref dim_VZA),
                new Stahlfestigkeiten("8.8", 880, ref dim_VZA)

            };
        }
        /// <summary>
        /// Keeps the collection instance when one exists: the list is emptied from the end and
        /// refilled, so anyone holding this instance sees the new grades through its change
        /// notifications; only the first call, while stahl_VAss is null, creates a new one.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VAss()
        {
            ObservableCollection<Stahlfestigkeiten> tmp = null;
            if (stahl_VAss == null)
            {
                tmp = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                tmp = stahl_VAss;
                for (int i = tmp.Count - 1; i >= 0; i--)
                {
                    tmp.RemoveAt(i);
                }
            }

            // Grade 50 offers only M30 (dim_VZA50), grade 70 the full M8 to M30 range (dim_VZA).
            tmp.Add(new Stahlfestigkeiten("50", 50, ref dim_VZA50));
            tmp.Add(new Stahlfestigkeiten("70", 70, ref dim_VZA));
            // Grade 80, on the M8 to M24 list, is added only while intern is set; after intern
            // changes, intern_reload adds or drops it in the same instance.
            if (intern)
            {
                tmp.Add(new Stahlfestigkeiten("80", 80, ref dim_VZA80));
            }

            return tmp;
        }
        #endregion
        #region EigenschaftenAnkerVZIG
        /// <summary>
        /// Six sizes M6 to M20, ids 1 to 6; the two subsets below take these ids unchanged.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIG()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M6", 1),
                new AnkerDimensionen("M8", 2),
                new AnkerDimensionen("M10", 3),
                new AnkerDimensionen("M12", 4),
                new AnkerDimensionen("M16", 5),
                new AnkerDimensionen("M20", 6),

            };

        }
        /// <summary>
        /// Only M20, id 6, the one size setDim_VZIG70 leaves out.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIG50()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M20", 6),

            };

        }
        /// <summary>
        /// M6 to M16 with ids 1 to 5: together with setDim_VZIG50 it covers each id of setDim_VZIG
        /// once.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIG70()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M6", 1),
                new AnkerDimensionen("M8", 2),
                new AnkerDimensionen("M10", 3),
                new AnkerDimensionen("M12", 4),
                new AnkerDimensionen("M16", 5),

            };

        }
        /// <summary>
        /// Grade 50 gets only M20, grade 70 the sizes M6 to M16; a new list each call, unlike
        /// setStahl_VZIG.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VZIGss()
        {
            return new ObservableCollection<Stahlfestigkeiten>() {
                new Stahlfestigkeiten("50", 50, ref dim_VZIG50),
                new Stahlfestigkeiten("70", 70, ref dim_VZIG70)

            };

        }
        /// <summary>
        /// Reuses stahl_VZIG the same way setStahl_VAss reuses stahl_VAss, clearing it from the end
        /// and refilling it.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VZIG()
        {
            ObservableCollection<Stahlfestigkeiten> tmp = null;
            if (stahl_VZIG == null)
            {
                tmp = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                tmp = stahl_VZIG;
                for (int i = tmp.Count - 1; i >= 0; i--)
                {
                    tmp.RemoveAt(i);
                }
            }
            // The order sets the positions: with intern false the list has only 8.8 at position 0;
            // with intern true 5.8 is at 0 and 8.8 at 1.
            if (intern)
            {
                tmp.Add(new Stahlfestigkeiten("5.8", 580, ref dim_VZIG));

            }
            tmp.Add(new Stahlfestigkeiten("8.8", 880, ref dim_VZIG));

            return tmp;
        }
        #endregion

        /// <summary>
        /// Builds a new dictionary each call; every value is a list with one image path, and some
        /// keys share a path (101000 and 111000). Keys must stay unique, since the collection
        /// initializer throws ArgumentException on a duplicate. Key 0 has an entry, so a lookup
        /// with 0 succeeds; any other key not listed throws KeyNotFoundException through the
        /// indexer.
        /// </summary>
        private static Dictionary<int, List<string>> getDict()
        {
            Dictionary<int, List<string>> tmp = new Dictionary<int, List<string>>
            {
                {11000,new List<string>{@"Images/Produktbilder/Bolzenanker_B_vz.png" } },
                {21000,new List<string>{@"Images/Produktbilder/Bolzenanker_BZ3_vz.png" } },
                {22000,new List<string>{@"Images/Produktbilder/Bolzenanker_BZ3_dyn_vz.png" } },
                {31000,new List<string>{@"Images/Produktbilder/Bolzenanker_BZ_plus_vz.png" } },
                {41000,new List<string>{@"Images/Produktbilder/Bolzenanker_BZ_IG_MU_vz.png" } },
                {42000,new List<string>{@"Images/Produktbilder/Bolzenanker_BZ_IG_S_vz.png" } },
                {43000,new List<string>{@"Images/Produktbilder/Bolzenanker_BZ_IG_SK_vz.png" } },
                {51000,new List<string>{@"Images/Produktbilder/Einschlaganker_E_vz.png" } },
                {52000,new List<string>{@"Images/Produktbilder/Einschlaganker_ES_vz.png" } },
                {61000,new List<string>{@"Images/Produktbilder/Schwerlastanker_SZ_B_vz.png" } },
                {62000,new List<string>{@"Images/Produktbilder/Schwerlastanker_SZ_S_vz.png" } },
                {63000,new List<string>{@"Images/Produktbilder/Schwerlastanker_SZ_SK_vz.png" } },
                {81000,new List<string>{@"Images/Produktbilder/Betonschraube_BSZ_SU_vz.png" } },
                {82000,new List<string>{@"Images/Produktbilder/Betonschraube_BSZ2_SU_A4.png" } },
                {91000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMZ_A.png" } },
                {92000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMZ_IG.png" } },
                {93000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMZ_AVdyn.png" } },
                {101000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMH_VM_A.png" } },
                {102000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png" } },
                {103000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMH_B500B.png" } },
                {111000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMH_VM_A.png" } },
                {112000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png" } },
                {113000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VMH_B500B.png" } },
                {121000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VME_VM_A.png" } },
                {122000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VME_VMU_IG.png" } },
                {123000,new List<string>{@"Images/Produktbilder/Injektionsmoertel_VME_B500B.png" } },
                {131000,new List<string>{@"Images/Produktbilder/Verbundanker_V.png" } },
                {141000,new List<string>{@"Images/Produktbilder/Verbundanker_VZ.png" } },
                {142000,new List<string>{@"Images/Produktbilder/Verbundanker_VZ-IG.png" } },
                {000,new List<string>{@"" } }
            };
            return tmp;
        }
        /// <summary>
        /// Call after intern changes: the grade and dimension lists are built again first, then the
        /// language list, with the two chosen languages restored by short code.
        /// </summary>
        public static void intern_reload()
        {
            stahl_VMA = setStahl_VMA();
            stahl_VMAss = setStahl_VMAss();
            stahl_Ess = setStahl_Ess();
            stahl_ESss = setStahl_ESss();
            stahl_VMIG = setStahl_VMIG();
            stahl_VMIGss = setStahl_VMIGss();
            stahl_VZIG = setStahl_VZIG();
            stahl_VAss = setStahl_VAss();
            dim_VMIG = setDim_VMIG();
            dim_VMIGss50 = setDim_VMIGss50();
            dim_VMIGss70 = setDim_VMIGss70();
            dim_VMAss = setDim_VMAss();
            // The short codes are taken before the language list is rebuilt, because the choice is
            // then found again in the new list by code.
            string v1 = MainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
            string v2 = MainWindow.mainViewModel.SelectedSpracheAusdruck.SprachenKuerzel;
            verfuegbareSprachen = setVerfuegbareSprachen();

            // Every item whose code matches is selected, so with a duplicate code the last match
            // wins.
            foreach (var item in verfuegbareSprachen)
            {
                if (item.SprachenKuerzel.Equals(v1))
                {
                    MainWindow.mainViewModel.SelectedSprache = item;
                }
                if (item.SprachenKuerzel.Equals(v2))
                {
                    MainWindow.mainViewModel.SelectedSpracheAusdruck = item;
                }
            }

            // If a choice is null after the loop, the first language is used; an empty
            // verfuegbareSprachen would make the index throw.
            if (MainWindow.mainViewModel.SelectedSprache == null)
            {
                MainWindow.mainViewModel.SelectedSprache = verfuegbareSprachen[0];
            }
            if (MainWindow.mainViewModel.SelectedSpracheAusdruck == null)
            {
                MainWindow.mainViewModel.SelectedSpracheAusdruck = verfuegbareSprachen[0];
            }
        }
    }
}
