/*
 * Holds the state of one load case and reacts when a bound view edits it. Each case gets its Id
 * from a static counter in the main constructor, and the other constructors chain to that one. The
 * copy constructor instead keeps the Id of its source. The setters of the design, minimum and
 * maximum forces raise PropertyChanged and then run a new VerankerungstiefeAction unless
 * MainWindow.mainViewModel.DruckvorgangAktiv is set, so that view model must exist whenever those
 * setters run. Renaming a case checks EinwirkungenListe of the input view model for a clash, and
 * changing the load type calls back into LastfallListeAction.
 */
using AnchorDesign.Actions;
using AnchorDesign.Statics;
using AnchorDesign.View.ViewModels;
using AnchorDesign.View.Views.CustomMessageBox;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows;

namespace AnchorDesign.Backend
{
    public class Einwirkungen : INotifyPropertyChanged
    {
        /// <summary>
        /// Counter shared by all instances that supplies the next Id. The main constructor may
        /// overwrite it from the highest Id in the list or set it to zero, and then advances it by
        /// one. resetIDs also sets it to zero.
        /// </summary>
        static int classid;
        /// <summary>
        /// Fixed at construction and readable only through Id. KombiName compares Ids, using the Id
        /// of the selected case, to tell the case being edited apart from the others.
        /// </summary>
        int id;
        double nzd;
        double vxd;
        double vyd;
        double mxd;
        double myd;
        double mzd;
        /// <summary>
        /// These three fields and the Min and Max variants below are plain storage. Their setters
        /// raise no notification and start no check, and inside this class only the copy
        /// constructor writes them.
        /// </summary>
        double mxdSP;
        double mydSP;
        double mzdSP;

        /// <summary>
        /// Starts at 0.5. The AlphaSus setter keeps it within 0.5 to 1.0, but the constructors
        /// write the field directly, so that range holds only for values set through the property.
        /// </summary>
        double alphaSus;

        /// <summary>
        /// Minimum values for a fatigue case, set by the constructor that takes min and max values.
        /// A case built by any other constructor keeps zeros here.
        /// </summary>
        double nzdMin;
        double vxdMin;
        double vydMin;
        double mxdMin;
        double mydMin;
        double mzdMin;

        double mxdMinSP;
        double mydMinSP;
        double mzdMinSP;

        double nzdMax;
        double vxdMax;
        double vydMax;
        double mxdMax;
        double mydMax;
        double mzdMax;

        double mxdMaxSP;
        double mydMaxSP;
        double mzdMaxSP;

        string kombiName;
        bool active;
        /// <summary>
        /// Chosen entry of the shared load type list. Its Id decides which LastfallListeAction
        /// setup runs when the selection changes.
        /// </summary>
        Aufzaehlung selectedEinwirkung;
        Aufzaehlung selectedEinwirkungAnker;
        bool zuglastVorhanden;
        bool querlastVorhanden;
        bool drucklastVorhanden;

        /// <summary>
        /// Status code. Its setter maps 0, 1, 5, 10, 20 and 30 to an icon path, and any other code
        /// clears the icon.
        /// </summary>
        int statusLF;

        ErgebnisViewModel ergebnis;
        string statusIcon;
        string imageEinwirkung;

        bool statusBerechnung;

        bool isSelected;
        /// <summary>
        /// Every constructor sets these two as an opposite pair: Visible and Collapsed for a
        /// fatigue case with min and max values, Collapsed and Visible otherwise.
        /// </summary>
        Visibility isFatigue;
        Visibility isNotFatigue;

        /// <summary>
        /// Tension and compression loads entered by the user, with their Zx/Zy and Dx/Dy values.
        /// Only the six-argument constructor, the copy constructor and these properties' setters
        /// put non-zero values here, and editing them starts no depth check.
        /// </summary>
        double userZuglast;
        double userZx;
        double userZy;
        double userDrucklast;
        double userDx;
        double userDy;

        /// <summary>
        /// The main constructor replaces these initial empty collections with the shared AppStatics
        /// lists, so cases built that way all hold the same two collection instances.
        /// </summary>
        ObservableCollection<Aufzaehlung> einwirkungenDataList = new ObservableCollection<Aufzaehlung>();
        ObservableCollection<Aufzaehlung> ankerLastDataList = new ObservableCollection<Aufzaehlung>();

        public ObservableCollection<EinwirkungDuebel> lf_EinwirkungDuebel;

        /// <summary>
        /// Sets every force to zero and derives the Id and default name from classid. With listType
        /// "loads" and a non-empty EinwirkungenListe, the counter first jumps past the largest Id
        /// present. With "statEL" it restarts at zero. With any other value, a null main view model
        /// or an empty list, the counter stays where it is. Both AppStatics lists must hold at
        /// least one entry, because the first entry of each becomes the default selection.
        /// </summary>
        public Einwirkungen(string listType = "loads")
        {
            nzd = 0.0;
            vxd = 0.0;
            vyd = 0.0;
            mxd = 0.0;
            myd = 0.0;
            mzd = 0.0;

            nzdMin = 0.0;
            vxdMin = 0.0;
            vydMin = 0.0;
            mxdMin = 0.0;
            mydMin = 0.0;
            mzdMin = 0.0;

            nzdMax = 0.0;
            vxdMax = 0.0;
            vydMax = 0.0;
            mxdMax = 0.0;
            mydMax = 0.0;
            mzdMax = 0.0;

            mxdSP = 0.0;
            mydSP = 0.0;
            mzdSP = 0.0;

            mxdMinSP = 0.0;
            mydMinSP = 0.0;
            mzdMinSP = 0.0;

            mxdMaxSP = 0.0;
            mydMaxSP = 0.0;
            mzdMaxSP = 0.0;

            alphaSus = 0.5;

            // When MainWindow.mainViewModel is null, the counter is neither recomputed nor reset
            // and simply continues from its last value.
            if (MainWindow.mainViewModel != null)
            {
                // Example: Ids 0, 2 and 5 in the list give maxId 6, so this case gets Id 6 and the
                // name "7", and classid ends at 7. Taking the maximum rather than the count avoids
                // reusing an Id when the list has gaps, such as Ids 0 and 5 with a count of 2.
                if (listType == "loads" && MainWindow.mainViewModel.InputViewModel.EinwirkungenListe != null && MainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count > 0)
                {
                    int maxId = 0;
                    foreach (Einwirkungen c in MainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
                    {
                        if (c.Id > maxId)
                        {
                            maxId = c.Id;
                        }
                    }
                    maxId++;
                    classid = maxId;
                }
                // A "statEL" case always gets Id 0 and the name "1", whatever the load list holds.
                if (listType == "statEL")
                {
                    classid = 0;
                }
            }

            // The name is the counter after its increment, so it is always Id + 1 as text. The
            // next instance built without a recompute or reset then gets the following Id.
            id = classid;
            kombiName = (++classid).ToString();
            active = false;
            einwirkungenDataList = AppStatics.EinwirkungDataList;
            // ToArray()[0] throws IndexOutOfRangeException if the AppStatics list is empty.
            selectedEinwirkung = einwirkungenDataList.ToArray()[0];
            ankerLastDataList = AppStatics.AnkerLastDataList;
            // Constructors that take no calcType keep entry 0 of AnkerLastDataList as the anchor
            // load type.
            selectedEinwirkungAnker = ankerLastDataList.ToArray()[0];
            zuglastVorhanden = false;
            querlastVorhanden = false;
            // There is no result yet. Ergebnis stays null until a caller assigns it, so code that
            // reads it must handle null.
            ergebnis = null;

            isSelected = false;
            isFatigue = Visibility.Collapsed;
            isNotFatigue = Visibility.Visible;

            userZuglast = 0.0;
            userDrucklast = 0.0;
            userZx = 0.0;
            userZy = 0.0;
            userDx = 0.0;
            userDy = 0.0;

        }

        /// <summary>
        /// Design-load constructor. It chains to the main constructor for the Id and defaults, then
        /// writes fields directly rather than through properties. As a result no depth check runs
        /// and the passed name is not checked for duplicates. lastart and calcType are zero-based
        /// indexes into the two shared lists, and a value outside their range throws.
        /// </summary>
        public Einwirkungen(double nzd, double vxd, double vyd, double mxd, double myd, double mzd, double alphaSus, int lastart, string kombiName, bool active, int calcType = 0) : this("loads")
        {
            this.nzd = nzd;
            this.vxd = vxd;
            this.vyd = vyd;
            this.mxd = mxd;
            this.myd = myd;
            this.mzd = mzd;
            this.alphaSus = alphaSus;
            selectedEinwirkung = einwirkungenDataList.ToArray()[lastart];
            this.kombiName = kombiName;
            this.active = active;
            selectedEinwirkungAnker = ankerLastDataList.ToArray()[calcType]; ;
            zuglastVorhanden = false;
            querlastVorhanden = false;
            drucklastVorhanden = false;

            // Only this constructor sets the calculation status to true. The other new-case
            // constructors leave it at the default false, and the copy constructor takes the
            // source's value.
            statusBerechnung = true;

            // Assigned through the properties, which raise PropertyChanged. No handler can be
            // attached during construction, so in effect this only sets the fields.
            IsFatigue = Visibility.Collapsed;
            IsNotFatigue = Visibility.Visible;
        }

        /// <summary>
        /// Same as the design-load constructor but without a name argument, so the case keeps the
        /// generated name Id + 1.
        /// </summary>
        public Einwirkungen(double nzd, double vxd, double vyd, double mxd, double myd, double mzd, double alphaSus, int lastart, bool active, int calcType = 0) : this("loads")
        {
            this.nzd = nzd;
            this.vxd = vxd;
            this.vyd = vyd;
            this.mxd = mxd;
            this.myd = myd;
            this.mzd = mzd;
            this.alphaSus = alphaSus;
            selectedEinwirkung = einwirkungenDataList.ToArray()[lastart];
            selectedEinwirkungAnker = ankerLastDataList.ToArray()[calcType]; ;
            this.active = active;

            IsFatigue = Visibility.Collapsed;
            IsNotFatigue = Visibility.Visible;

            userZuglast = 0.0;
            userZx = 0.0;
            userZy = 0.0;
            userDrucklast = 0.0;
            userDx = 0.0;
            userDy = 0.0;
        }


        /// <summary>
        /// Fatigue constructor. It fills the min and max sets, leaves the design forces at zero,
        /// and switches to the fatigue view by making IsFatigue Visible and IsNotFatigue Collapsed.
        /// </summary>
        public Einwirkungen(double nzdMin, double vxdMin, double vydMin, double mxdMin, double mydMin, double mzdMin, double nzdMax, double vxdMax, double vydMax, double mxdMax, double mydMax, double mzdMax, double alphaSus, int lastart, string kombiName, bool active, int calcType = 0) : this("loads")
        {
            this.nzdMin = nzdMin;
            this.vxdMin = vxdMin;
            this.vydMin = vydMin;
            this.mxdMin = mxdMin;
            this.mydMin = mydMin;
            this.mzdMin = mzdMin;

            this.nzdMax = nzdMax;
            this.vxdMax = vxdMax;
            this.vydMax = vydMax;
            this.mxdMax = mxdMax;
            this.mydMax = mydMax;
            this.mzdMax = mzdMax;

            this.alphaSus = alphaSus;
            selectedEinwirkung = einwirkungenDataList.ToArray()[lastart];
            selectedEinwirkungAnker = ankerLastDataList.ToArray()[calcType]; ;
            this.active = active;

            IsFatigue = Visibility.Visible;
            IsNotFatigue = Visibility.Collapsed;

            this.kombiName = kombiName;

            userZuglast = 0.0;
            userZx = 0.0;
            userZy = 0.0;
            userDrucklast = 0.0;
            userDx = 0.0;
            userDy = 0.0;
        }

        /// <summary>
        /// Builds a fatigue case with every force at zero and only the anchor load type chosen.
        /// calcType indexes AnkerLastDataList and must lie within its range.
        /// </summary>
        public Einwirkungen(int calcType) : this("loads")
        {
            selectedEinwirkungAnker = ankerLastDataList.ToArray()[calcType]; ;
            active = active;

            IsFatigue = Visibility.Visible;
            IsNotFatigue = Visibility.Collapsed;

            kombiName = kombiName;

            userZuglast = 0.0;
            userZx = 0.0;
            userZy = 0.0;
            userDrucklast = 0.0;
            userDx = 0.0;
            userDy = 0.0;
        }
        /// <summary>
        /// Builds a case that carries only user tension and compression loads with their
        /// coordinates. Forces, load type, Id and name come from the main constructor defaults.
        /// </summary>
        public Einwirkungen(double userZuglast, double userZx, double userZy, double userDrucklast, double userDx, double userDy) : this("loads")
        {
            this.userZuglast = userZuglast;
            this.userZx = userZx;
            this.userZy = userZy;
            this.userDrucklast = userDrucklast;
            this.userDx = userDx;
            this.userDy = userDy;
           
        }

        /// <summary>
        /// Copy constructor. It does not chain to the main constructor, so classid does not advance
        /// and the copy keeps the source's Id. That makes the KombiName clash check treat copy and
        /// source as the same case. Fields are written directly, so no depth check, name check or
        /// LastfallListeAction call runs. The two selections become new Aufzaehlung objects built
        /// from the source's, while the two list collections are the same instances as the
        /// source's.
        /// </summary>
        public Einwirkungen(Einwirkungen e)
        {
            id = e.Id;

            nzd = e.Nzd;
            vxd = e.Vxd;
            vyd = e.Vyd;
            mxd = e.Mxd;
            myd = e.Myd;
            mzd = e.Mzd;

            nzdMin = e.NzdMin;
            vxdMin = e.VxdMin;
            vydMin = e.VydMin;
            mxdMin = e.MxdMin;
            mydMin = e.MydMin;
            mzdMin = e.MzdMin;

            nzdMax = e.NzdMax;
            vxdMax = e.VxdMax;
            vydMax = e.VydMax;
            mxdMax = e.MxdMax;
            mydMax = e.MydMax;
            mzdMax = e.MzdMax;

            alphaSus = e.alphaSus;

            mxdSP = e.MxdSP;
            mydSP = e.MydSP;
            mzdSP = e.MzdSP;
            mxdMinSP = e.MxdMinSP;
            mydMinSP = e.MydMinSP;
            mzdMinSP = e.MzdMinSP;
            mxdMaxSP = e.MxdMaxSP;
            mydMaxSP = e.MydMaxSP;
            mzdMaxSP = e.MzdMaxSP;

            selectedEinwirkung = new Aufzaehlung(e.SelectedEinwirkung);
            einwirkungenDataList = e.EinwirkungenDataList;
            selectedEinwirkungAnker = new Aufzaehlung(e.SelectedEinwirkungAnker);
            ankerLastDataList = e.AnkerLastDataList;
            kombiName = e.KombiName;
            active = e.Active;
            zuglastVorhanden = e.ZuglastVorhanden;
            querlastVorhanden = e.QuerlastVorhanden;
            drucklastVorhanden = e.DrucklastVorhanden;
            statusLF = e.StatusLF;

            statusBerechnung = e.StatusBerechnung;

            ergebnis = e.Ergebnis;

            statusIcon = e.StatusIcon;
            imageEinwirkung = e.ImageEinwirkung;

            // isSelected, lf_EinwirkungDuebel and the PropertyChanged handlers are not taken over,
            // so the copy starts unselected and with no subscribers.
            isFatigue = e.isFatigue;
            isNotFatigue = e.isNotFatigue;

            userZuglast = e.UserZuglast;
            userZx = e.UserZx;
            userZy = e.UserZy;
            userDrucklast = e.UserDrucklast;
            userDx = e.UserDx;
            userDy = e.UserDy;

        }

        /// <summary>
        /// Writes only when the value differs, so entering the same number again raises no
        /// notification and starts no check. The comparison is exact, so 1.0 and 1.0000001 count as
        /// different. After notifying, the setter executes a fresh VerankerungstiefeAction with a
        /// null parameter unless DruckvorgangAktiv is set. MainWindow.mainViewModel must be
        /// non-null whenever this setter runs, because it is read without a check.
        /// </summary>
        public double Nzd
        {
            get
            {
                return nzd;
            }
            set
            {
                if (value != nzd)
                {
                    nzd = value;
                    // The notification comes before the check, so handlers already see the new
                    // value when VerankerungstiefeAction runs.
                    OnPropertyChanged("Nzd");
                    if(!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Same pattern as Nzd: a change test, a notification, then the depth check unless
        /// DruckvorgangAktiv is set.
        /// </summary>
        public double Vxd
        {
            get
            {
                return vxd;
            }
            set
            {
                if (value != vxd)
                {
                    vxd = value;
                    OnPropertyChanged("Vxd");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }

            }
        }

        public double Vyd
        {
            get
            {
                return vyd;
            }
            set
            {
                if (value != vyd)
                {
                    vyd = value;
                    OnPropertyChanged("Vyd");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }

            }
        }

        /// <summary>
        /// The moments follow the same pattern. Each edit of any of the eighteen force properties
        /// runs its own full VerankerungstiefeAction, so setting several values in a row runs the
        /// check once per changed value.
        /// </summary>
        public double Mxd
        {
            get
            {
                return mxd;
            }
            set
            {
                if (value != mxd)
                {
                    mxd = value;
                    OnPropertyChanged("Mxd");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double Myd
        {
            get
            {
                return myd;
            }
            set
            {
                if (value != myd)
                {
                    myd = value;
                    OnPropertyChanged("Myd");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double Mzd
        {
            get
            {
                return mzd;
            }
            set
            {
                if (value != mzd)
                {
                    mzd = value;
                    OnPropertyChanged("Mzd");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

      
        /// <summary>
        /// Changes to the minimum set start the same depth check as the design forces. The pattern
        /// is identical for all six Min and all six Max properties.
        /// </summary>
        public double NzdMin
        {
            get
            {
                return nzdMin;
            }
            set
            {
                if (value != nzdMin)
                {
                    nzdMin = value;
                    OnPropertyChanged("NzdMin");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double VxdMin
        {
            get
            {
                return vxdMin;
            }
            set
            {
                if (value != vxdMin)
                {
                    vxdMin = value;
                    OnPropertyChanged("VxdMin");
                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double VydMin
        {
            get
            {
                return vydMin;
            }
            set
            {
                if (value != vydMin)
                {
                    vydMin = value;
                    OnPropertyChanged("VydMin");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double MxdMin
        {
            get
            {
                return mxdMin;
            }
            set
            {
                if (value != mxdMin)
                {
                    mxdMin = value;
                    OnPropertyChanged("MxdMin");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double MydMin
        {
            get
            {
                return mydMin;
            }
            set
            {
                if (value != mydMin)
                {
                    mydMin = value;
                    OnPropertyChanged("MydMin");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double MzdMin
        {
            get
            {
                return mzdMin;
            }
            set
            {
                if (value != mzdMin)
                {
                    mzdMin = value;
                    OnPropertyChanged("MzdMin");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        /// <summary>
        /// Maximum set: the same change test, notification and conditional depth check. It is
        /// stored independently of the matching minimum value.
        /// </summary>
        public double NzdMax
        {
            get
            {
                return nzdMax;
            }
            set
            {
                if (value != nzdMax)
                {
                    nzdMax = value;
                    OnPropertyChanged("NzdMax");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double VxdMax
        {
            get
            {
                return vxdMax;
            }
            set
            {
                if (value != vxdMax)
                {
                    vxdMax = value;
                    OnPropertyChanged("VxdMax");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double VydMax
        {
            get
            {
                return vydMax;
            }
            set
            {
                if (value != vydMax)
                {
                    vydMax = value;
                    OnPropertyChanged("VydMax");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double MxdMax
        {
            get
            {
                return mxdMax;
            }
            set
            {
                if (value != mxdMax)
                {
                    mxdMax = value;
                    OnPropertyChanged("MxdMax");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double MydMax
        {
            get
            {
                return mydMax;
            }
            set
            {
                if (value != mydMax)
                {
                    mydMax = value;
                    OnPropertyChanged("MydMax");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        public double MzdMax
        {
            get
            {
                return mzdMax;
            }
            set
            {
                if (value != mzdMax)
                {
                    mzdMax = value;
                    OnPropertyChanged("MzdMax");

                    if (!MainWindow.mainViewModel.DruckvorgangAktiv)
                    {
                        VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                    }
                }
            }
        }

        /// <summary>
        /// There is no change test. Every assignment sets the icon through StatusIcon and then
        /// raises StatusLF, so handlers receive two notifications, StatusIcon first. Codes 0 and 1
        /// share the check icon, 5 and 20 the warning icon, and 10 and 30 the stop icon. For
        /// example, 2 or -1 fall through to the last branch and clear the icon to an empty string.
        /// </summary>
        public int StatusLF
        {
            get
            {
                return statusLF;
            }
            set
            {
                statusLF = value;
                if (statusLF == 0)
                {
                    //status verankerungstiefe
                    StatusIcon = "Images/button_check.png";
                }
                else if (statusLF == 1)
                {
                    //status Nachweis bestanden
                    StatusIcon = "Images/button_check.png";
                }
                else if (statusLF == 5)
                {
                    //status Randabstand unterschritten
                    StatusIcon = "Images/button_warning.png";
                }
                else if (statusLF == 10)
                {
                    //status Nachweis nicht in Ordnung
                    StatusIcon = "Images/button_stop.png";
                }
                else if (statusLF == 20)
                {
                    //status Anchors zu nah
                    StatusIcon = "Images/button_warning.png";
                }
                else if (statusLF == 30)
                {
                    //status Nachweis nicht in Ordnung
                    StatusIcon = "Images/button_stop.png";
                }
                else
                {
                    StatusIcon = "";
                }
                OnPropertyChanged("StatusLF");
            }
        }

        /// <summary>
        /// Rejects a name already used by another case in EinwirkungenListe. The exemption depends
        /// on the Id of the input view model's SelectedEinwirkungen, not on this instance, so the
        /// setter assumes it runs on the selected case, and copies that share that Id are exempt as
        /// well. Example: with cases Id 0 "1" and Id 1 "2" and Id 0 selected, setting "2" matches
        /// Id 1, so the warning appears and the name stays "1".
        /// </summary>
        public string KombiName
        {
            get
            {
                return kombiName;
            }
            set
            {
                foreach (Einwirkungen ew in MainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
                {
                    // String == compares ordinally and with case, so "LF1" and "lf1" do not clash.
                    // The check also runs when the value equals the current name.
                    if (ew.KombiName == value && ew.Id != MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
                    {
                        // Both texts are looked up by resource key through FindResource, which
                        // throws if the key is missing from the application's resources.
                        string header = Application.Current.FindResource("Es_ist_bereits_ein_Lastfall_mit_diesem_Namen_vorhanden!").ToString();
                        string title = Application.Current.FindResource("Achtung!").ToString();
                        CustomMessageBox.Show(header, title, MessageBoxButton.OK, MessageBoxImage.Warning);
                        
                        // Returning here skips both the assignment and the notification, so the
                        // stored name is unchanged.
                        return;
                    }
                }

                kombiName = value;
                OnPropertyChanged("KombiName");

            }
        }

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value is unchanged, and starts
        /// no check.
        /// </summary>
        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
                OnPropertyChanged("Active");
            }
        }

        /// <summary>
        /// There is no setter, so only the constructors assign id.
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }

        public ObservableCollection<Aufzaehlung> EinwirkungenDataList
        {
            get
            {
                return einwirkungenDataList;
            }
            set
            {
                einwirkungenDataList = value;
                OnPropertyChanged("EinwirkungenDataList");
            }
        }

        /// <summary>
        /// Stores the new value first, then compares it with the old one using !=. Only a change
        /// reruns the load setup: setDynaEinwirkungen for an entry with Id 3, setEinwirkungen for
        /// any other. setEinwirkButtons and the notification run on every assignment, even an
        /// unchanged one. A null value that differs from the old one throws when its Id is read.
        /// </summary>
        public Aufzaehlung SelectedEinwirkung
        {
            get
            {
                return selectedEinwirkung;
            }
            set
            {
                Aufzaehlung old = selectedEinwirkung;
                selectedEinwirkung = value;
                if (old != selectedEinwirkung)        //Abfrage,ob sich der Wert wirklich ge√§ndert hat
                {                                       //Kein Action-Button in View nutzen, da kein Klick
                    if (selectedEinwirkung.Id == 3)
                    {
                        LastfallListeAction.setDynaEinwirkungen();
                    }
                    else
                    {
                        LastfallListeAction.setEinwirkungen();
                    }
                }
                LastfallListeAction.setEinwirkButtons();
                OnPropertyChanged("SelectedEinwirkung");
            }
        }

        public ObservableCollection<Aufzaehlung> AnkerLastDataList
        {
            get
            {
                return ankerLastDataList;
            }
            set
            {
                ankerLastDataList = value;
                OnPropertyChanged("AnkerLastDataList");
            }
        }

        /// <summary>
        /// Unlike SelectedEinwirkung, changing the anchor load type starts no action and only
        /// raises a notification.
        /// </summary>
        public Aufzaehlung SelectedEinwirkungAnker
        {
            get
            {
                return selectedEinwirkungAnker;
            }
            set
            {
                selectedEinwirkungAnker = value;
                OnPropertyChanged("SelectedEinwirkungAnker");
                if (MainWindow.mainViewModel?.InputViewModel.SelectedEinwirkungen == this)
                    SharedLib.Messages.EventAggregator.Instance.Publish(new SharedLib.Messages.EinwirkungenChangedEvent());
            }
        }

        /// <summary>
        /// This flag and the other two Vorhanden flags are plain storage with no notification. The
        /// main constructor sets Zug and Quer to false, and the copy constructor takes all three
        /// from the source.
        /// </summary>
        public bool ZuglastVorhanden
        {
            get
            {
                return zuglastVorhanden;
            }
            set
            {
                zuglastVorhanden = value;
            }
        }

        public bool QuerlastVorhanden
        {
            get
            {
                return querlastVorhanden;
            }
            set
            {
                querlastVorhanden = value;
            }
        }

        public double MxdSP
        {
            get
            {
                return mxdSP;
            }
            set
            {
                mxdSP = value;
            }
        }

        public double MydSP
        {
            get
            {
                return mydSP;
            }
            set
            {
                mydSP = value;
            }
        }

        public double MzdSP
        {
            get
            {
                return mzdSP;
            }
            set
            {
                mzdSP = value;
            }
        }

        public bool DrucklastVorhanden
        {
            get
            {
                return drucklastVorhanden;
            }
            set
            {
                drucklastVorhanden = value;
            }
        }

        /// <summary>
        /// Clamps the value to the range 0.5 to 1.0: 1.3 becomes 1.0, 0.2 becomes 0.5, and 0.7
        /// stays as it is. NaN passes through unchanged, because Math.Min and Math.Max return NaN
        /// when either argument is NaN. No notification is raised.
        /// </summary>
        public double AlphaSus
        {
            get
            {
                return alphaSus;
            }
            set
            {
                alphaSus = Math.Max(0.5, Math.Min(value, 1.0));
            }
        }

        /// <summary>
        /// Null until a caller assigns it. Every assignment raises a notification.
        /// </summary>
        public ErgebnisViewModel Ergebnis
        {
            get
            {
                return ergebnis;
            }
            set
            {
                ergebnis = value;
                OnPropertyChanged("Ergebnis");
            }
        }

        /// <summary>
        /// No notification is raised, so a bound view does not refresh when this flag changes.
        /// </summary>
        public bool StatusBerechnung
        {
            get
            {
                return statusBerechnung;
            }
            set
            {
                statusBerechnung = value;

            }
        }

        /// <summary>
        /// Normally written by the StatusLF setter, where an empty string means no icon.
        /// </summary>
        public string StatusIcon
        {
            get
            {
                return statusIcon;
            }
            set
            {
                statusIcon = value;
                OnPropertyChanged("StatusIcon");
            }
        }

        /// <summary>
        /// Plain storage without notification. Inside this class only the copy constructor writes
        /// it.
        /// </summary>
        public string ImageEinwirkung
        {
            get
            {
                return imageEinwirkung;
            }
            set
            {
                imageEinwirkung = value;
            }
        }

        /// <summary>
        /// Raises a notification on every assignment. The copy constructor does not take this value
        /// over, so copies start unselected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// The user loads raise a notification on every assignment, with no change test. Unlike the
        /// design forces, they start no depth check.
        /// </summary>
        public double UserZuglast
        {
            get
            {
                return userZuglast;
            }
            set
            {
                userZuglast = value;
                OnPropertyChanged("UserZuglast");
            }
        }

        public double UserZx
        {
            get
            {
                return userZx;
            }
            set
            {
                userZx = value;
                OnPropertyChanged("UserZx");
            }
        }

        public double UserZy
        {
            get
            {
                return userZy;
            }
            set
            {
                userZy= value;
                OnPropertyChanged("UserZy");
            }
        }

        public double UserDrucklast
        {
            get
            {
                return userDrucklast;
            }
            set
            {
                userDrucklast= value;
                OnPropertyChanged("UserDrucklast");
            }
        }

        public double UserDx
        {
            get
            {
                return userDx;
            }
            set
            {
                userDx = value;
                OnPropertyChanged("UserDx");
            }
        }

        public double UserDy
        {
            get
            {
                return userDy;
            }
            set
            {
                userDy = value;
                OnPropertyChanged("UserDy");
            }
        }

        /// <summary>
        /// The constructors always set IsFatigue and IsNotFatigue together, so exactly one of them
        /// is Visible. Keep that pairing when setting them elsewhere.
        /// </summary>
        public Visibility IsFatigue
        {
            get
            {
                return isFatigue;
            }
            set
            {
                isFatigue = value;
                OnPropertyChanged("IsFatigue");
            }
        }

        public Visibility IsNotFatigue
        {
            get
            {
                return isNotFatigue;
            }
            set
            {
                isNotFatigue = value;
                OnPropertyChanged("IsNotFatigue");
            }
        }

        /// <summary>
        /// Min and max counterparts of MxdSP and its siblings. They are plain storage without
        /// notification and are carried over by the copy constructor.
        /// </summary>
        public double MxdMinSP
        {
            get
            {
                return mxdMinSP;
            }
            set
            {
                mxdMinSP = value;
            }
        }

        public double MydMinSP
        {
            get
            {
                return mydMinSP;
            }
            set
            {
                mydMinSP = value;
            }
        }

        public double MzdMinSP
        {
            get
            {
                return mzdMinSP;
            }
            set
            {
                mzdMinSP = value;
            }
        }

        public double MxdMaxSP
        {
            get
            {
                return mxdMaxSP;
            }
            set
            {
                mxdMaxSP = value;
            }
        }

        public double MydMaxSP
        {
            get
            {
                return mydMaxSP;
            }
            set
            {
                mydMaxSP = value;
            }
        }

        public double MzdMaxSP
        {
            get
            {
                return mzdMaxSP;
            }
            set
            {
                mzdMaxSP = value;
            }
        }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters always pass the property name explicitly. Without an argument,
        /// CallerMemberName supplies the name of the calling member. Nothing is raised when no
        /// handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Sets the shared counter to zero. The next "loads" construction recomputes it from the
        /// largest Id whenever EinwirkungenListe has entries. The reset therefore only takes effect
        /// when that list is empty, the main view model is null or another listType is passed, and
        /// the next case then gets Id 0 and the name "1".
        /// </summary>
        public static void resetIDs()
        {
            classid = 0;
        }
    }

}
