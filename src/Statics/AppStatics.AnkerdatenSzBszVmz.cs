/*
 * Builds the fixed selection tables for the anchor data: dimension lists (label plus numeric id),
 * steel grade lists and head shape lists, where each grade or head shape is built with a
 * dimension-list field passed by ref. Methods written as a single expression return a new
 * collection on each call and do not read the intern flag. The block-bodied methods first look at
 * their matching static field; if it already holds a collection, they empty it and refill that
 * same instance instead of replacing it. Their contents can depend on intern at the moment of the
 * call, so calling one again after intern changes updates the existing instance.
 */
using AnchorDesign.Backend;
using System.Collections.ObjectModel;

namespace AnchorDesign.Statics
{
    public abstract partial class AppStatics
    {
        #region VarsDef_Bolzenanker
        /// <summary>
        /// Ids run 1 to 8 in list order; "24/M16L" gets its own id 6 next to "24/M16" with id 5.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_SZ() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("10/M6",1),
            new AnkerDimensionen("12/M8",2),
            new AnkerDimensionen("15/M10",3),
            new AnkerDimensionen("18/M12",4),
            new AnkerDimensionen("24/M16",5),
            new AnkerDimensionen("24/M16L",6),
            new AnkerDimensionen("28/M20",7),
            new AnkerDimensionen("32/M24",8)
        };
        /// <summary>
        /// Same labels as a subset of setDim_SZ but numbered again from 1, so "12/M8" has id 2 in
        /// setDim_SZ and id 1 here; an id identifies a label only within one list.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_SZss() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("12/M8",1),
            new AnkerDimensionen("15/M10",2),
            new AnkerDimensionen("18/M12",3),
            new AnkerDimensionen("24/M16",4)
        };

        /// <summary>
        /// The four smallest entries of setDim_SZ with their ids from that list unchanged (1 to 4).
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_SZSK() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("10/M6",1),
            new AnkerDimensionen("12/M8",2),
            new AnkerDimensionen("15/M10",3),
            new AnkerDimensionen("18/M12",4)
        };
        /// <summary>
        /// Renumbered from 1 in the same way as setDim_SZss, so "15/M10" is 2 here but 3 in
        /// setDim_SZSK.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_SZSKss() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("12/M8",1),
            new AnkerDimensionen("15/M10",2),
            new AnkerDimensionen("18/M12",3)
        };
        /// <summary>
        /// Ids do not follow list order: the first two rows carry 15 and 16, and the rest run 1 to
        /// 14. A label keeps its id across all the BSZ_ lists, e.g. "10 hnom 55" is 6 here and also
        /// in SUH, SK, SKss and Bss.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ_SU() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("5 hnom 35",15),
            new AnkerDimensionen("6 hnom 35",16),

            new AnkerDimensionen("6 hnom 40",1),
            new AnkerDimensionen("6 hnom 55",2),

            new AnkerDimensionen("8 hnom 45",3),
            new AnkerDimensionen("8 hnom 55",4),
            new AnkerDimensionen("8 hnom 65",5),

            new AnkerDimensionen("10 hnom 55",6),
            new AnkerDimensionen("10 hnom 75",7),
            new AnkerDimensionen("10 hnom 85",8),

            new AnkerDimensionen("12 hnom 65",9),
            new AnkerDimensionen("12 hnom 85",10),
            new AnkerDimensionen("12 hnom 100",11),

            new AnkerDimensionen("14 hnom 75",12),
            new AnkerDimensionen("14 hnom 100",13),
            new AnkerDimensionen("14 hnom 115",14)
        };
        /// <summary>
        /// Drops the "5 hnom 35" row and every 12 and 14 row of setDim_BSZ_SU but keeps the
        /// remaining ids unchanged: 16, then 1 to 8.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ_SUss() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("6 hnom 35",16),
            new AnkerDimensionen("6 hnom 40",1),
            new AnkerDimensionen("6 hnom 55",2),

            new AnkerDimensionen("8 hnom 45",3),
            new AnkerDimensionen("8 hnom 55",4),
            new AnkerDimensionen("8 hnom 65",5),

            new AnkerDimensionen("10 hnom 55",6),
            new AnkerDimensionen("10 hnom 75",7),
            new AnkerDimensionen("10 hnom 85",8)
        };
        /// <summary>
        /// Uses its own numbering, 1 to 9 in list order, and has "6 hnom 45" where the BSZ_ lists
        /// have "6 hnom 40", so these ids do not match the BSZ_ ids.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ2_SUss() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("6 hnom 35",1),
            new AnkerDimensionen("6 hnom 45",2),
            new AnkerDimensionen("6 hnom 55",3),

            new AnkerDimensionen("8 hnom 45",4),
            new AnkerDimensionen("8 hnom 55",5),
            new AnkerDimensionen("8 hnom 65",6),

            new AnkerDimensionen("10 hnom 55",7),
            new AnkerDimensionen("10 hnom 75",8),
            new AnkerDimensionen("10 hnom 85",9)
        };
        /// <summary>
        /// Only the three 10 rows, keeping ids 6 to 8 from setDim_BSZ_SU.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ_SUH() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("10 hnom 55",6),
            new AnkerDimensionen("10 hnom 75",7),
            new AnkerDimensionen("10 hnom 85",8)
        };

        /// <summary>
        /// setDim_BSZ_SU without the 12 and 14 rows: ids 15, 16, then 1 to 8.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ_SK() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("5 hnom 35",15),
            new AnkerDimensionen("6 hnom 35",16),

            new AnkerDimensionen("6 hnom 40",1),
            new AnkerDimensionen("6 hnom 55",2),

            new AnkerDimensionen("8 hnom 45",3),
            new AnkerDimensionen("8 hnom 55",4),
            new AnkerDimensionen("8 hnom 65",5),

            new AnkerDimensionen("10 hnom 55",6),
            new AnkerDimensionen("10 hnom 75",7),
            new AnkerDimensionen("10 hnom 85",8)
        };
        /// <summary>
        /// Same labels and ids as setDim_BSZ_SUss, but a separate collection is built on each call.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ_SKss() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("6 hnom 35",16),
            new AnkerDimensionen("6 hnom 40",1),
            new AnkerDimensionen("6 hnom 55",2),

            new AnkerDimensionen("8 hnom 45",3),
            new AnkerDimensionen("8 hnom 55",4),
            new AnkerDimensionen("8 hnom 65",5),

            new AnkerDimensionen("10 hnom 55",6),
            new AnkerDimensionen("10 hnom 75",7),
            new AnkerDimensionen("10 hnom 85",8)
        };
        /// <summary>
        /// Same labels and ids 1 to 9 as setDim_BSZ2_SUss.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ2_SKss() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("6 hnom 35",1),
            new AnkerDimensionen("6 hnom 45",2),
            new AnkerDimensionen("6 hnom 55",3),

            new AnkerDimensionen("8 hnom 45",4),
            new AnkerDimensionen("8 hnom 55",5),
            new AnkerDimensionen("8 hnom 65",6),

            new AnkerDimensionen("10 hnom 55",7),
            new AnkerDimensionen("10 hnom 75",8),
            new AnkerDimensionen("10 hnom 85",9)
        };

        /// <summary>
        /// Only the 5 and 6 rows: ids 15, 16, 1, 2.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ_LK() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("5 hnom 35",15),
            new AnkerDimensionen("6 hnom 35",16),

            new AnkerDimensionen("6 hnom 40",1),
            new AnkerDimensionen("6 hnom 55",2)
        };
        /// <summary>
        /// The three 6 rows with ids 16, 1, 2; setkopfBSZ passes the field dim_BSZ_6 to three head
        /// shapes.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ_6() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("6 hnom 35",16),
            new AnkerDimensionen("6 hnom 40",1),
            new AnkerDimensionen("6 hnom 55",2)
        };
        /// <summary>
        /// The three 6 rows of the BSZ2 numbering, ids 1 to 3.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ2_LKss() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("6 hnom 35",1),
            new AnkerDimensionen("6 hnom 45",2),
            new AnkerDimensionen("6 hnom 55",3)
        };
        /// <summary>
        /// The 8 and 10 rows with ids 3 to 8, the same ids as in setDim_BSZ_SU.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_BSZ_Bss() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("8 hnom 45",3),
            new AnkerDimensionen("8 hnom 55",4),
            new AnkerDimensionen("8 hnom 65",5),

            new AnkerDimensionen("10 hnom 55",6),
            new AnkerDimensionen("10 hnom 75",7),
            new AnkerDimensionen("10 hnom 85",8)
        };
        #endregion

        #region VarsDef_VollmetallAnker
        /// <summary>
        /// Ids 1 to 27 follow list order; labels that differ only by the " LG" suffix are separate
        /// entries with their own ids, e.g. "170 M20" is 18 and "170 M20 LG" is 19.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_VMZ() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("40 M8",1),
            new AnkerDimensionen("50 M8",2),
            new AnkerDimensionen("60 M10",3),
            new AnkerDimensionen("75 M10",4),
            new AnkerDimensionen("75 M12",5),
            new AnkerDimensionen("70 M12",6),
            new AnkerDimensionen("80 M12",7),
            new AnkerDimensionen("95 M12",8),
            new AnkerDimensionen("100 M12",9),
            new AnkerDimensionen("110 M12",10),
            new AnkerDimensionen("125 M12",11),
            new AnkerDimensionen("90 M16",12),
            new AnkerDimensionen("105 M16",13),
            new AnkerDimensionen("125 M16",14),
            new AnkerDimensionen("145 M16",15),
            new AnkerDimensionen("160 M16",16),
            new AnkerDimensionen("115 M20",17),
            new AnkerDimensionen("170 M20",18),
            new AnkerDimensionen("170 M20 LG",19),
            new AnkerDimensionen("190 M20",20),
            new AnkerDimensionen("190 M20 LG",21),
            new AnkerDimensionen("170 M24",22),
            new AnkerDimensionen("170 M24 LG",23),
            new AnkerDimensionen("200 M24",24),
            new AnkerDimensionen("200 M24 LG",25),
            new AnkerDimensionen("225 M24 ",26),
            new AnkerDimensionen("225 M24 LG",27)
        };
        /// <summary>
        /// Three entries that keep their ids from setDim_VMZ (9, 14, 18), so an id picked here
        /// names the same label in both lists.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_VMZdyn() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("100 M12",9),
            new AnkerDimensionen("125 M16",14),
            new AnkerDimensionen("170 M20",18)
        };
        /// <summary>
        /// Own numbering 1 to 12 in list order, unrelated to the setDim_VMZ ids.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_VMZIG() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("40 M6",1),
            new AnkerDimensionen("50 M6",2),

            new AnkerDimensionen("60 M8",3),
            new AnkerDimensionen("75 M8",4),

            new AnkerDimensionen("70 M10",5),
            new AnkerDimensionen("80 M10",6),

            new AnkerDimensionen("90 M12",7),
            new AnkerDimensionen("105 M12",8),
            new AnkerDimensionen("125 M12",9),

            new AnkerDimensionen("115 M16",10),
            new AnkerDimensionen("170 M16",11),

            new AnkerDimensionen("170 M20",12)
        };
        /// <summary>
        /// Always eight entries, M8 to M30 with ids 1 to 8, whatever intern is, unlike
        /// setDim_VMAss.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_VMA() => new ObservableCollection<AnkerDimensionen>()
        {
            new AnkerDimensionen("M8",1),
            new AnkerDimensionen("M10",2),
            new AnkerDimensionen("M12",3),
            new AnkerDimensionen("M16",4),
            new AnkerDimensionen("M20",5),
            new AnkerDimensionen("M24",6),
            new AnkerDimensionen("M27",7),
            new AnkerDimensionen("M30",8)
        };
        /// <summary>
        /// Refills the collection in dim_VMAss rather than replacing it, so every existing
        /// reference to that instance sees the new contents, and each RemoveAt and Add raises its
        /// own CollectionChanged notification.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_VMAss()
        {
            ObservableCollection<AnkerDimensionen> dims;
            // On the first call the field is null and a new collection is built; on later calls
            // the existing instance is reused.
            if (dim_VMAss is null)
                dims = new();
            else
            {
                dims = dim_VMAss;
                // Removing from the last index down leaves the indices still to be visited
                // unchanged; counting upwards while removing would skip every other item.
                for (int i = dims.Count - 1; i >= 0; i--) dims.RemoveAt(i);
            }

            dims.Add(new AnkerDimensionen("M8", 1));
            dims.Add(new AnkerDimensionen("M10", 2));
            dims.Add(new AnkerDimensionen("M12", 3));
            dims.Add(new AnkerDimensionen("M16", 4));
            dims.Add(new AnkerDimensionen("M20", 5));
            dims.Add(new AnkerDimensionen("M24", 6));
            // With intern false the list has six entries, M8 to M24 with ids 1 to 6; with intern
            // true M27 and M30 are added with ids 7 and 8, matching setDim_VMA.
            if (intern)
            {
                dims.Add(new AnkerDimensionen("M27", 7));
                dims.Add(new AnkerDimensionen("M30", 8));
            }
            return dims;
        }
        /// <summary>
        /// A single entry with id 3; a new collection is built on each call.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_Leer()
            =>new ObservableCollection<AnkerDimensionen>()
            { new AnkerDimensionen("",3)};

        /// <summary>
        /// Same reuse-and-refill pattern as setDim_VMAss, applied to stahl_Leer; the result always
        /// has exactly one grade with value 0, linked to the field dim_Leer.
        /// </summary>
        static ObservableCollection<Stahlfestigkeiten> setStahl_Leer()
        {
            ObservableCollection<Stahlfestigkeiten> stahl;
            if (stahl_Leer is null)
                stahl = new();
            else
            {
                stahl = stahl_Leer;
                for (int i = stahl.Count-1; i >= 0 ; i--) stahl.RemoveAt(i);
            }
            // The field is passed by ref, so the constructor receives the variable itself rather
            // than a copy of the reference it holds at that moment.
            stahl.Add(new Stahlfestigkeiten("", 0, ref dim_Leer));
            return stahl;
        }

        /// <summary>
        /// The number passed with each grade is the label times 100, e.g. "4.8" gives 480. With
        /// intern true there are five grades (4.6, 4.8, 5.6, 5.8, 8.8); with intern false there are
        /// three (4.8, 5.8, 8.8). All of them get the field dim_VMA.
        /// </summary>
        static ObservableCollection<Stahlfestigkeiten> setStahl_VMA()
        {
            ObservableCollection<Stahlfestigkeiten> stahl;
            if (stahl_VMA is null)
                stahl = new();
            else
            {
                stahl = stahl_VMA;
                for (int i = stahl.Count - 1; i >= 0; i--) stahl.RemoveAt(i);
            }

            if (intern)
                stahl.Add(new Stahlfestigkeiten("4.6", 460, ref dim_VMA));

            stahl.Add(new Stahlfestigkeiten("4.8", 480, ref dim_VMA));

            if (intern)
                stahl.Add(new Stahlfestigkeiten("5.6", 560, ref dim_VMA));
            stahl.Add(new Stahlfestigkeiten("5.8", 580, ref dim_VMA));
            stahl.Add(new Stahlfestigkeiten("8.8", 880, ref dim_VMA));
            
            return stahl;
        }
        /// <summary>
        /// Here the number equals the label, e.g. "70" gives 70. The result has two grades with
        /// intern false and three with intern true, "80" being the extra one.
        /// </summary>
        static ObservableCollection<Stahlfestigkeiten> setStahl_VMAss()
        {
            ObservableCollection<Stahlfestigkeiten> stahl;
            if (stahl_VMAss is null)
                stahl = new();
            else
            {
                stahl = stahl_VMAss;
                for (int i = stahl.Count - 1; i >= 0; i--) stahl.RemoveAt(i);
            }

            stahl.Add(new Stahlfestigkeiten("50", 50, ref dim_VMA));
            stahl.Add(new Stahlfestigkeiten("70", 70, ref dim_VMAss));
            if (intern)
                stahl.Add(new Stahlfestigkeiten("80", 80, ref dim_VMAss));

            return stahl;
        }
		
		
		/// <summary>
		/// Seven head shapes with ids 1 to 7 in the order added, each given the dimension field for
		/// its range. GLK, M and BS all get the same field dim_BSZ_6, so they offer identical
		/// dimensions.
		/// </summary>
		static ObservableCollection<Kopfform> setkopfBSZ()
        {
            ObservableCollection<Kopfform> kopfform;
            if (kopfBSZ is null)
                kopfform = new();
            else
            {
                kopfform = kopfBSZ;
                for (int i = kopfform.Count - 1; i >= 0; i--) kopfform.RemoveAt(i);
            }
            kopfform.Add(new Kopfform ("BSZ-SU", 1, "",ref dim_BSZ_SU));
            kopfform.Add(new Kopfform ("BSZ-SUH", 2, "", ref dim_BSZ_SUH));
            kopfform.Add(new Kopfform ("BSZ-SK", 3, "", ref dim_BSZ_SK));
            kopfform.Add(new Kopfform ("BSZ-LK", 4, "", ref dim_BSZ_LK));
            kopfform.Add(new Kopfform ("BSZ-GLK", 5, "", ref dim_BSZ_6));
            kopfform.Add(new Kopfform ("BSZ-M", 6, "", ref dim_BSZ_6));
            kopfform.Add(new Kopfform ("BSZ-BS", 7, "", ref dim_BSZ_6));
            return kopfform;
        }
        /// <summary>
        /// A single head shape with id 8, which follows on from the ids 1 to 7 used in setkopfBSZ,
        /// tied to dim_BSZ_Bss.
        /// </summary>
        static ObservableCollection<Kopfform> setkopfBSZss()
        {
            ObservableCollection<Kopfform> kopfform;
            if (kopfBSZss is null)
                kopfform = new();
            else
            {
                kopfform = kopfBSZss;
                for (int i = kopfform.Count - 1; i >= 0; i--) kopfform.RemoveAt(i);
            }
            kopfform.Add(new Kopfform ("BSZ-B", 8, "", ref dim_BSZ_Bss));
            return kopfform;
        }
        /// <summary>
        /// Reuses ids 1, 3 and 4, the same ids that SU, SK and LK have in setkopfBSZ; ids 2 and 5
        /// to 7 do not occur here. Each shape gets its BSZ2 dimension field.
        /// </summary>
        static ObservableCollection<Kopfform> setkopfBSZ2ss()
        {
            ObservableCollection<Kopfform> kopfform;
            if (kopfBSZ2ss is null)
                kopfform = new();
            else
            {
                kopfform = kopfBSZ2ss;
                for (int i = kopfform.Count - 1; i >= 0; i--) kopfform.RemoveAt(i);
            }
            kopfform.Add(new Kopfform("BSZ2-SU", 1, "",ref dim_BSZ2_SUss));
            kopfform.Add(new Kopfform("BSZ2-SK", 3, "",ref dim_BSZ2_SKss));
            kopfform.Add(new Kopfform("BSZ2-LK", 4, "",ref dim_BSZ2_LKss));
            return kopfform;
        }
        
        #endregion
        
		
		#region VarsDef_VMZ-IG
        /// <summary>
        /// Nine sized entries with ids 1 to 9 are always present; intern adds six thread-only
        /// entries, M6 to M20 with ids 10 to 15. The list therefore has 9 or 15 entries.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_VMIG()
        {
            ObservableCollection<AnkerDimensionen> dims;
            if (dim_VMIG is null)
                dims = new();
            else
            {
                dims = dim_VMIG;
                for (int i = dims.Count - 1; i >= 0; i--) dims.RemoveAt(i);
            }

            dims.Add(new AnkerDimensionen("M6x80", 1));
            dims.Add(new AnkerDimensionen("M6x90", 2));

            dims.Add(new AnkerDimensionen("M8x80", 3));
            dims.Add(new AnkerDimensionen("M8x100", 4));

            dims.Add(new AnkerDimensionen("M10x80", 5));
            dims.Add(new AnkerDimensionen("M10x100", 6));

            dims.Add(new AnkerDimensionen("M12x125", 7));

            dims.Add(new AnkerDimensionen("M16x170", 8));

            dims.Add(new AnkerDimensionen("M20x200", 9));
            if (intern)
            {
                dims.Add(new AnkerDimensionen("M6", 10));
                dims.Add(new AnkerDimensionen("M8", 11));
                dims.Add(new AnkerDimensionen("M10", 12));
                dims.Add(new AnkerDimensionen("M12", 13));
                dims.Add(new AnkerDimensionen("M16", 14));
                dims.Add(new AnkerDimensionen("M20", 15));
            }
            return dims;
        }
        /// <summary>
        /// Keeps the ids of setDim_VMIG: "M20x200" is 9 and, with intern true, "M20" is 15. The
        /// list has one entry or two.
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_VMIGss50()
        {
            ObservableCollection<AnkerDimensionen> dims;
            if (dim_VMIGss50 is null)
                dims = new();
            else
            {
                dims = dim_VMIGss50;
                for (int i = dims.Count - 1; i >= 0; i--) dims.RemoveAt(i);
            }
            dims.Add(new AnkerDimensionen("M20x200", 9));
            if (intern)
                dims.Add(new AnkerDimensionen("M20", 15));
            return dims;
        }
        /// <summary>
        /// Ids 1 to 8 are always present and match setDim_VMIG. Each separate intern check adds 9
        /// to 15, so with intern true the list equals setDim_VMIG (15 entries), and with intern
        /// false it has 8 entries and lacks "M20x200".
        /// </summary>
        static ObservableCollection<AnkerDimensionen> setDim_VMIGss70()
        {
            ObservableCollection<AnkerDimensionen> dims;
            if (dim_VMIGss70 is null)
                dims = new();
            else
            {
                dims = dim_VMIGss70;
                for (int i = dims.Count - 1; i >= 0; i--) dims.RemoveAt(i);
            }
            dims.Add(new AnkerDimensionen("M6x80", 1));
            dims.Add(new AnkerDimensionen("M6x90", 2));

            dims.Add(new AnkerDimensionen("M8x80", 3));
            dims.Add(new AnkerDimensionen("M8x100", 4));

            dims.Add(new AnkerDimensionen("M10x80", 5));
            dims.Add(new AnkerDimensionen("M10x100", 6));

            dims.Add(new AnkerDimensionen("M12x125", 7));

            dims.Add(new AnkerDimensionen("M16x170", 8));
            if(intern)
                dims.Add(new AnkerDimensionen("M20x200", 9));

            if (intern)
                dims.Add(new AnkerDimensionen("M6", 10));
            if (intern)
                dims.Add(new AnkerDimensionen("M8", 11));
            if(intern)
                dims.Add(new AnkerDimensionen("M10", 12));
            if (intern)
                dims.Add(new AnkerDimensionen("M12", 13));
            if (intern)
                dims.Add(new AnkerDimensionen("M16", 14));
            if (intern)
                dims.Add(new AnkerDimensionen("M20", 15));
            return dims;
        }

        /// <summary>
        /// "5.8" (580) is always added and "8.8" (880) only with intern true; both get the field
        /// dim_VMIG, so the list has one or two grades.
        /// </summary>
        static ObservableCollection<Stahlfestigkeiten> setStahl_VMIG()
        {
            ObservableCollection<Stahlfestigkeiten> stahl;
            if (stahl_VMIG is null)
                stahl = new();
            else
            {
                stahl = stahl_VMIG;
                for (int i = stahl.Count - 1; i >= 0; i--) stahl.RemoveAt(i);
            }
            stahl.Add(new Stahlfestigkeiten("5.8", 580, ref dim_VMIG));

            if (intern)
                stahl.Add(new Stahlfestigkeiten("8.8", 880, ref dim_VMIG));

            return stahl;
        }
        /// <summary>
        /// "50" is added only with intern true and is tied to dim_VMIGss50; "70" is always added
        /// and tied to dim_VMIGss70. With intern false the single grade is "70".
        /// </summary>
        static ObservableCollection<Stahlfestigkeiten> setStahl_VMIGss()
        {
            ObservableCollection<Stahlfestigkeiten> stahl;
            if (stahl_VMIGss is null)
                stahl = new();
            else
            {
                stahl = stahl_VMIGss;
                for (int i = stahl.Count - 1; i >= 0; i--) stahl.RemoveAt(i);
            }
            if(intern)
                stahl.Add(new Stahlfestigkeiten("50", 50, ref dim_VMIGss50));
            stahl.Add(new Stahlfestigkeiten("70", 70, ref dim_VMIGss70));

            return stahl;
        }
        #endregion
    }
}
