/*
 * Holds the design loads on one anchor for one load case as a bindable object: the tension, the
 * shears in x and y, the resultants, the NElod/DeltaNEd and VElod/DeltaVEd pairs and the minimum
 * shears. Every setter stores its value and then raises PropertyChanged so that WPF bindings
 * refresh. The Nzd setter also reaches into the main window's input view model and clears the
 * user's other load entries when one particular load option is selected. The Id is fixed at
 * construction: it is passed in, copied from an Einwirkungen object, or left at zero.
 */
using AnchorDesign.View;

namespace AnchorDesign.Backend
{
  public class EinwirkungDuebel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The Id property has no setter, so only the constructors write this field.
        /// </summary>
        private int id;
        private double nzd;
        private double vxd;
        private double vyd;
        private double vresd;
        private double fresd;
        private double nElod;
        private double deltaNEd;
        private double vElod;
        private double deltaVEd;
        private double vxdMin;
        private double vydMin;

        /// <summary>
        /// Sets every load to zero explicitly and leaves id at its default of 0. The other
        /// constructors chain here through this() before they assign their own values.
        /// </summary>
        public EinwirkungDuebel()
        {
            this.nzd = 0.0;
            this.vxd = 0.0;
            this.vyd = 0.0;
            this.vresd = 0.0;
            this.fresd = 0.0;
            this.nElod = 0.0;
            this.deltaNEd = 0.0;
            this.vElod = 0.0;
            this.deltaVEd = 0.0;
            this.vxdMin = 0.0;
            this.vydMin = 0.0;
        }

        /// <summary>
        /// vxdMin and vydMin are optional, so a call with ten arguments gets zero minimum shears.
        /// The chained this() zeroes everything first, and then every field is overwritten.
        /// </summary>
        public EinwirkungDuebel(int id, double nzd, double vxd, double vyd, double vresd, double fresd, double nElod, double deltaNEd, double vElod, double deltaVEd, double vxdMin = 0, double vydMin = 0) : this()
        {
            this.id = id;
            this.nzd = nzd;
            this.vxd = vxd;
            this.vyd = vyd;
            this.vresd = vresd;
            this.fresd = fresd;
            this.nElod = nElod;
            this.deltaNEd = deltaNEd;
            this.vElod = vElod;
            this.deltaVEd = deltaVEd;
            this.vxdMin = vxdMin;
            this.vydMin = vydMin;
        }

        /// <summary>
        /// Only the Id comes from the Einwirkungen object; all loads stay at 0 until they are set
        /// through the properties.
        /// </summary>
        public EinwirkungDuebel(Einwirkungen e):this()
        {
            this.id = e.Id;
        }

        public double Nzd
        {
            get
            {
                return nzd;
            }

            set
            {
                // The new value is stored before the view model entries are reset, and the
                // notification is raised only after both steps.
                nzd = value;
                // This needs MainWindow.mainViewModel and the whole chain down to
                // SelectedEinwirkungAnker to be non-null whenever Nzd is set, or the setter
                // throws. Only option Id 2 triggers the reset; any other Id leaves the user
                // entries as they are.
                if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkungAnker.Id == 2)
                {
                    //Alle anderen Auswahlmötlichkeiten auf 0 um nicht falsch relosen zu lassen. 
                    MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.UserZuglast = 0;
                    MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.UserDrucklast = 0;
                    MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.UserDx = 0;
                    MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.UserDy = 0;
                    MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.UserZx = 0;
                    MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.UserZy = 0;
                }

                // CallerMemberName fills in "Nzd", so one notification goes out for the stored
                // value after any reset.
                OnPropertyChanged();
            }

        }

        public double Vxd
        {
            get
            {
                return vxd;
            }

            set
            {
                vxd = value;
                OnPropertyChanged();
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
                vyd = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// It is read-only, so a binding can display the Id but never change it.
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }

        public double Vresd
        {
            get
            {
                return vresd;
            }

            set
            {
                vresd = value;
                OnPropertyChanged();
            }
        }

        public double Fresd
        {
            get
            {
                return fresd;
            }

            set
            {
                fresd = value;
                OnPropertyChanged();
            }
        }

        public double NElod
        {
            get
            {
                return nElod;
            }

            set
            {
                nElod = value;
                OnPropertyChanged();
            }
        }

        public double DeltaNEd
        {
            get
            {
                return deltaNEd;
            }

            set
            {
                deltaNEd = value;
                OnPropertyChanged();
            }
        }

        public double VElod
        {
            get
            {
                return vElod;
            }

            set
            {
                vElod = value;
                OnPropertyChanged();
            }
        }

        public double DeltaVEd
        {
            get
            {
                return deltaVEd;
            }

            set
            {
                deltaVEd = value;
                OnPropertyChanged();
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
                vxdMin = value;
                OnPropertyChanged();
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
                vydMin = value;
                OnPropertyChanged();
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the name of the calling property, which is why the setters
        /// call this without an argument.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Nothing is raised while no listener is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
