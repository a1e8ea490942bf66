/*
 * The state of the 2D anchor group editor (DuebelEditor), which uses it as its DataContext:
 * the hole coordinates, the clicked shape, the marked anchors, the zero point and grid of the
 * canvas and the plate and concrete edges. MainWindow creates it
 * (mainViewModel.AnkerGruppenEditorViewModel), and DuebelEditor creates one if it is missing. The
 * settable properties raise PropertyChanged for the bindings of the editor. BetonRaender and the
 * RandAbstand values are worked out on reading, from the input view model and from the edges that
 * EingabeActionAbt writes.
 */
using AnchorDesign.Backend;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Shapes;

namespace AnchorDesign.View.ViewModels
{
    /// <summary>
    /// Each settable property below stores into its backing field and then calls OnPropertyChanged
    /// under its own name. No setter compares old and new values, so assigning the same value still
    /// notifies. No setter touches any other property.
    /// </summary>
    public class AnkergruppenEditorViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The concrete edges for the editor drawing: the four edge distances of the input view
        /// model, which the calculation measures from the outermost anchors (y downwards), handed
        /// on from the plate centre; an edge counts as infinite where its text box is disabled.
        /// </summary>
        public BetonRaender BetonRaender
        {
            // Built anew on every read from MainWindow.mainViewModel, so it follows the current
            // inputs. It has no setter and raises no PropertyChanged of its own.
            get
            {
                // Example: anchors at X -60 and 60 with cx- = cx+ = 150 give 150 - (-60) = 210 and
                // 150 + 60 = 210 from the plate centre. With Z from -40 to 40 and cy- = cy+ = 100,
                // both the lower and upper edges come to 140. The last four arguments are the
                // negated enabled flags. An empty DuebelListe makes Min and Max throw
                // InvalidOperationException.
                return new BetonRaender(
                    MainWindow.mainViewModel.InputViewModel.RandCxMinusText - MainWindow.mainViewModel.DuebelListe.Min(d => d.MyPosition.X),
                    MainWindow.mainViewModel.InputViewModel.RandCxPlusText + MainWindow.mainViewModel.DuebelListe.Max(d => d.MyPosition.X),
                    MainWindow.mainViewModel.InputViewModel.RandCyMinusText + MainWindow.mainViewModel.DuebelListe.Max(d => d.MyPosition.Z),
                    MainWindow.mainViewModel.InputViewModel.RandCyPlusText - MainWindow.mainViewModel.DuebelListe.Min(d => d.MyPosition.Z),
                    !MainWindow.mainViewModel.RandCxMinusTextEnabled, !MainWindow.mainViewModel.RandCxPlusTextEnabled,
                    !MainWindow.mainViewModel.RandCyMinusTextEnabled, !MainWindow.mainViewModel.RandCyPlusTextEnabled);
            }
        }

        /// <summary>
        /// The concrete edges as the editor reads them (DuebelEditor.StandardMassketten/.InnereMassketten): it puts the left and
        /// right edge at RandAbstandLinks * -1 and RandAbstandRechts * -1 and the upper and lower
        /// edge at RandAbstandOben and RandAbstandUnten, with y upwards. They are the edge
        /// coordinates RandLinks, RandRechts, RandOben and RandUnten that EingabeActionAbt writes
        /// (y downwards), negated.
        /// </summary>
        public double RandAbstandLinks
        {
            // Example: RandLinks -210 reads as 210. Because these four are computed, setting
            // RandLinks notifies only "RandLinks"; a binding on RandAbstandLinks sees the change
            // only if something raises that name.
            get { return RandLinks * -1; }
        }

        public double RandAbstandRechts
        {
            // Same negation: RandRechts 250 reads as -250.
            get { return RandRechts * -1; }
        }

        public double RandAbstandOben
        {
            // RandOben is negated here the same way.
            get { return RandOben * -1; }
        }

        public double RandAbstandUnten
        {
            // RandUnten is negated here the same way.
            get { return RandUnten * -1; }
        }

        private AnkerPlatte aktiveAnkerplatte;
        public AnkerPlatte AktiveAnkerplatte
        {
            get { return aktiveAnkerplatte; }
            // Notifies "AktiveAnkerplatte" on every assignment, null included.
            set
            {
                aktiveAnkerplatte = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No range check: negative values or NaN are stored and announced like any other.
        /// </summary>
        private double ankerplattenRandX;
        public double AnkerplattenRandX
        {
            get { return ankerplattenRandX; }
            set
            {
                ankerplattenRandX = value;
                OnPropertyChanged();
            }
        }

        private double ankerplattenRandY;
        public double AnkerplattenRandY
        {
            get { return ankerplattenRandY; }
            set
            {
                ankerplattenRandY = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ClickedAnchorH and ClickedAnchorW are independent; setting one does not change or
        /// announce the other.
        /// </summary>
        private double clickedAnchorH;
        public double ClickedAnchorH
        {
            get { return clickedAnchorH; }
            set
            {
                clickedAnchorH = value;
                OnPropertyChanged();
            }
        }

        private double clickedAnchorW;
        public double ClickedAnchorW
        {
            get { return clickedAnchorW; }
            set
            {
                clickedAnchorW = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replacing the whole list notifies "Coordinatelist"; adding or removing items in the
        /// existing BindingList is reported by the list's own ListChanged event instead.
        /// </summary>
        private BindingList<Coordinates> coordinatelist;
        public BindingList<Coordinates> Coordinatelist
        {
            get { return coordinatelist; }
            set
            {
                coordinatelist = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The four Differenz values and their Ankerplatte counterparts are stored separately, so
        /// none is worked out from another here.
        /// </summary>
        private double differenzLinks;
        public double DifferenzLinks
        {
            get { return differenzLinks; }
            set
            {
                differenzLinks = value;
                OnPropertyChanged();
            }
        }

        private double differenzLinksAnkerplatte;
        public double DifferenzLinksAnkerplatte
        {
            get { return differenzLinksAnkerplatte; }
            set
            {
                differenzLinksAnkerplatte = value;
                OnPropertyChanged();
            }
        }

        private double differenzOben;
        public double DifferenzOben
        {
            get { return differenzOben; }
            set
            {
                differenzOben = value;
                OnPropertyChanged();
            }
        }

        private double differenzRechts;
        public double DifferenzRechts
        {
            get { return differenzRechts; }
            set
            {
                differenzRechts = value;
                OnPropertyChanged();
            }
        }

        private double differenzRechtsAnkerplatte;
        public double DifferenzRechtsAnkerplatte
        {
            get { return differenzRechtsAnkerplatte; }
            set
            {
                differenzRechtsAnkerplatte = value;
                OnPropertyChanged();
            }
        }

        private double differenzUnten;
        public double DifferenzUnten
        {
            get { return differenzUnten; }
            set
            {
                differenzUnten = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The property is spelled Differnz, and that spelling is the name passed to
        /// PropertyChanged, so bindings must use it exactly.
        /// </summary>
        private double differnzObenAnkerplatte;
        public double DiffernzObenAnkerplatte
        {
            get { return differnzObenAnkerplatte; }
            set
            {
                differnzObenAnkerplatte = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same spelling as the upper one; a binding written DifferenzUntenAnkerplatte would not
        /// find this property.
        /// </summary>
        private double differnzUntenAnkerplatte;
        public double DiffernzUntenAnkerplatte
        {
            get { return differnzUntenAnkerplatte; }
            set
            {
                differnzUntenAnkerplatte = value;
                OnPropertyChanged();
            }
        }

        private double dimX2D;
        public double DimX2D
        {
            get { return dimX2D; }
            set
            {
                dimX2D = value;
                OnPropertyChanged();
            }
        }

        private double dimY2D;
        public double DimY2D
        {
            get { return dimY2D; }
            set
            {
                dimY2D = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stored as given, null included; the setter does not look the id up among the shapes.
        /// </summary>
        private string iDClickedShape;
        public string IDClickedShape
        {
            get { return iDClickedShape; }
            set
            {
                iDClickedShape = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// LastChangedTextboxid and TextBoxClicked are separate ints; the setter of one never
        /// updates the other.
        /// </summary>
        private int lastChangedTextboxid;
        public int LastChangedTextboxid
        {
            get { return lastChangedTextboxid; }
            set
            {
                lastChangedTextboxid = value;
                OnPropertyChanged();
            }
        }

        private double listXPoint;
        public double ListXPoint
        {
            get { return listXPoint; }
            set
            {
                listXPoint = value;
                OnPropertyChanged();
            }
        }

        private double listYPoint;
        public double ListYPoint
        {
            get { return listYPoint; }
            set
            {
                listYPoint = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each of the four edge flags notifies on its own, so setting all four raises four
        /// separate PropertyChanged events.
        /// </summary>
        private bool mainRandLinksChecked;
        public bool MainRandLinksChecked
        {
            get { return mainRandLinksChecked; }
            set
            {
                mainRandLinksChecked = value;
                OnPropertyChanged();
            }
        }

        private bool mainRandObenChecked;
        public bool MainRandObenChecked
        {
            get { return mainRandObenChecked; }
            set
            {
                mainRandObenChecked = value;
                OnPropertyChanged();
            }
        }

        private bool mainRandRechtsChecked;
        public bool MainRandRechtsChecked
        {
            get { return mainRandRechtsChecked; }
            set
            {
                mainRandRechtsChecked = value;
                OnPropertyChanged();
            }
        }

        private bool mainRandUntenChecked;
        public bool MainRandUntenChecked
        {
            get { return mainRandUntenChecked; }
            set
            {
                mainRandUntenChecked = value;
                OnPropertyChanged();
            }
        }

        private bool markGroup;
        public bool MarkGroup
        {
            get { return markGroup; }
            set
            {
                markGroup = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replacing the collection notifies "MarkierteDuebel"; adding or removing shapes in the
        /// existing ObservableCollection is reported by its own CollectionChanged event instead.
        /// </summary>
        private ObservableCollection<Shape> markierteDuebel;
        public ObservableCollection<Shape> MarkierteDuebel
        {
            get { return markierteDuebel; }
            set
            {
                markierteDuebel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Changing the zero point does not move the stored coordinates or RealAnkerSet values,
        /// since no setter here adjusts another value.
        /// </summary>
        private double nullPunktX;
        public double NullPunktX
        {
            get { return nullPunktX; }
            set
            {
                nullPunktX = value;
                OnPropertyChanged();
            }
        }

        private double nullPunktY;
        public double NullPunktY
        {
            get { return nullPunktY; }
            set
            {
                nullPunktY = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read back negated by RandAbstandLinks; only "RandLinks" is announced when it changes.
        /// </summary>
        private double randLinks;
        public double RandLinks
        {
            get { return randLinks; }
            set
            {
                randLinks = value;
                OnPropertyChanged();
            }
        }

        private double randOben;
        public double RandOben
        {
            get { return randOben; }
            set
            {
                randOben = value;
                OnPropertyChanged();
            }
        }

        private double randRechts;
        public double RandRechts
        {
            get { return randRechts; }
            set
            {
                randRechts = value;
                OnPropertyChanged();
            }
        }

        private double randUnten;
        public double RandUnten
        {
            get { return randUnten; }
            set
            {
                randUnten = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Zero or negative sizes are not rejected here; they are stored and notified like any
        /// other value.
        /// </summary>
        private double rasterSize;
        public double RasterSize
        {
            get { return rasterSize; }
            set
            {
                rasterSize = value;
                OnPropertyChanged();
            }
        }

        private double realAnkerSetX;
        public double RealAnkerSetX
        {
            get { return realAnkerSetX; }
            set
            {
                realAnkerSetX = value;
                OnPropertyChanged();
            }
        }

        private double realAnkerSetY;
        public double RealAnkerSetY
        {
            get { return realAnkerSetY; }
            set
            {
                realAnkerSetY = value;
                OnPropertyChanged();
            }
        }

        private double rightheight;
        public double Rightheight
        {
            get { return rightheight; }
            set
            {
                rightheight = value;
                OnPropertyChanged();
            }
        }

        private double rightwidth;
        public double Rightwidth
        {
            get { return rightwidth; }
            set
            {
                rightwidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// ShowRaster and RasterSize are independent, so hiding the grid keeps its size.
        /// </summary>
        private bool showRaster;
        public bool ShowRaster
        {
            get { return showRaster; }
            set
            {
                showRaster = value;
                OnPropertyChanged();
            }
        }

        private double smallestXProperties;
        public double SmallestXProperties
        {
            get { return smallestXProperties; }
            set
            {
                smallestXProperties = value;
                OnPropertyChanged();
            }
        }

        private double smallestYProperties;
        public double SmallestYProperties
        {
            get { return smallestYProperties; }
            set
            {
                smallestYProperties = value;
                OnPropertyChanged();
            }
        }

        private int textBoxClicked;
        public int TextBoxClicked
        {
            get { return textBoxClicked; }
            set
            {
                textBoxClicked = value;
                OnPropertyChanged();
            }
        }

        private string textDuebelID;
        public string TextDuebelID
        {
            get { return textDuebelID; }
            set
            {
                textDuebelID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A plain flag; it changes nothing here by itself, only the bound elements react to its
        /// notification.
        /// </summary>
        private bool textFeldReadOnly;
        public bool TextFeldReadOnly
        {
            get { return textFeldReadOnly; }
            set
            {
                textFeldReadOnly = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// An int, so a caller holding a double must convert it before assigning.
        /// </summary>
        private int value1;
        public int Value1
        {
            get { return value1; }
            set
            {
                value1 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Window size values are stored as given; this class does not check them against the
        /// drawing sizes.
        /// </summary>
        private double windowSizeHeight;
        public double WindowSizeHeight
        {
            get { return windowSizeHeight; }
            set
            {
                windowSizeHeight = value;
                OnPropertyChanged();
            }
        }

        private double windowSizewidth;
        public double WindowSizewidth
        {
            get { return windowSizewidth; }
            set
            {
                windowSizewidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// XCoordinate and YCoordinate are notified separately, so a binding on both sees two
        /// events when a point moves.
        /// </summary>
        private double xCoordinate;
        public double XCoordinate
        {
            get { return xCoordinate; }
            set
            {
                xCoordinate = value;
                OnPropertyChanged();
            }
        }

        private double yCoordinate;
        public double YCoordinate
        {
            get { return yCoordinate; }
            set
            {
                yCoordinate = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the calling setter's name, so each setter
        /// passes its own name without a literal. A call from elsewhere without an argument passes
        /// null, which WPF bindings treat as all properties changed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscriber the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
