/*
 * Sets up a WPF window for placing anchors in 2D over an anchor plate and the concrete around it.
 * Field initializers run first and copy the currently selected anchor group, plate corners and
 * concrete edges from the static MainWindow.mainViewModel, so that model and its InputViewModel
 * must exist before the window is built. The constructor then binds the window to the shared
 * editor view model and rebuilds the group's holes from the main anchor list. It also derives the
 * concrete outline points and the plate's bounding box, and finally picks a start zoom and scroll
 * position from the plate's size. Most other fields hold drag, selection and dimension-chain state
 * that event handlers fill in later.
 */
using AnchorDesign.Backend;
using AnchorDesign.Backend.Editoren.Editor2D;
using AnchorDesign.View.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    #region Variablen


    public partial class DuebelEditor : Window
    {
       
        #region Abhängigkeitseigenschaften
       
        /// <summary>
        /// Forwards to the instance overload only when o is a DuebelEditor; for any other object
        /// the value comes back unchanged and is never unboxed.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            DuebelEditor DE = o as DuebelEditor;
            if (DE != null)
                return DE.OnCoerceScaleValue((double)value);
            else
                return value;
        }

        /// <summary>
        /// Unboxes both values as double, so the property must hold doubles; any sender that is not
        /// a DuebelEditor is ignored.
        /// </summary>
        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DuebelEditor DE = o as DuebelEditor;
            if (DE != null)
                DE.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);

        }
        /// <summary>
        /// Keeps the scale usable: NaN becomes 1.0, and anything below 0.1 is raised to 0.1. For
        /// example, 0.05 gives 0.1, and 1.25 passes through as 1.25.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            // The float literal widens to the double 1.0.
            if (double.IsNaN(value))
                return 1.0f;
            // Math.Max also turns zero and negative inputs into 0.1, so a later division by the
            // scale never sees zero.
            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Does nothing here; a derived window can override it to react when the scale changes.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
        }
        #endregion

        #region Für Drehung Zoom Verschieben
        /// <summary>
        /// Field initializers run before the constructor body, so this reads the selection at the
        /// moment the window is created; if mainViewModel or InputViewModel is null, construction
        /// throws a NullReferenceException.
        /// </summary>
        public AnkerGruppe aktiveAnkerGruppe = new AnkerGruppe(MainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe);

        public AnkerPlatte aktiveAnkerPlatte = new AnkerPlatte(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte);
        private double scale = 1;
        private double cx = 3000;
        private double cy = 3000;
        private double HorizontalOff = 1;
        private double VerticalOff = 1;
        private const double ScaleRate = 1.1;
        private bool leftpressedBGMove;
        private bool leftpressedAnkerMove;
        private Point scrollMousePoint;
        private Point mousePos;
        public AnkergruppenEditorViewModel viewModel;
        /// <summary>
        /// Reads and writes go through the dependency property system, not through a backing field,
        /// so bindings and property callbacks see every change.
        /// </summary>
        public double ScaleValueDeditor
        {
            get { return (double)GetValue(ScaleValueDeditorProperty); }
            set { SetValue(ScaleValueDeditorProperty, value); }
        }
        #endregion

        #region Globale Variablen
        public Boolean ArrowInsideDraw = true;


        private Shape activeRec = new Rectangle();
        private TextBlock activeTextBlock = new TextBlock();

        public PointCollection BetonPoints = new PointCollection();
        public AnkerViewModel AnkerVm;
        public Object MoveableDuebel;

        public TextBox TextBoxAnkerY = new TextBox();
        public TextBox TextBoxAnkerX = new TextBox();
        private Ellipse StandardAnker = new Ellipse();
        private Rectangle EditorDuebel = new Rectangle();
        Coordinates coor = new Coordinates();

        public PointCollection AnkerPoints = new PointCollection();
        public PointCollection AnkerPointsxyStart = new PointCollection();
        public PointCollection AnkerPointsxyEnde = new PointCollection();
        public PointCollection FirstToLast = new PointCollection();
        public Int32 uniqueI;
        #endregion

        #region Markierung Masseketten Variablen

        public bool DefaulMasketten = true;

        private List<Shape> DuebelListe2D = new List<Shape>();
        private List<Shape> MarkiertListe = new List<Shape>();

        public PointCollection BetonX_Achse = new PointCollection();
        public PointCollection BetonY_Achse = new PointCollection();
        public PointCollection SortedSchnittpunkteX_Achse = new PointCollection();
        public PointCollection SortedSchnittpunkteY_Achse = new PointCollection();
        public List<Point> XAchsenAbstand = new List<Point>();
        public PointCollection AnkerplattenpunktX = new PointCollection();
        public PointCollection AnkerplattenpunktY = new PointCollection();
        /// <summary>
        /// A new list, but it holds the plate's own corner objects; the constructor takes minX,
        /// maxX, minY and maxY from it.
        /// </summary>
        public List<Point2D> eckPoints = new List<Point2D>(MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte);
        // the plate's corners as the editor opened (a typed size moves the shared ones), for Abbrechen
        private List<Point2D> eckPunkteBeimOeffnen = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Select(p => new Point2D(p.X, p.Y)).ToList();
        public PointCollection SortedSchnittpunkteXErweitert_Achse = new PointCollection();
        public PointCollection SortedSchnittpunkteYErweitert_Achse = new PointCollection();

        public PointCollection ToSortedCoordinatelistX_Achse = new PointCollection();
        public PointCollection ToSortedCoordinatelistY_Achse = new PointCollection();
        public PointCollection SortedCoordinatelistX_Achse = new PointCollection();
        public PointCollection SortedCoordinatelistY_Achse = new PointCollection();


        public PointCollection ToSortedCanChangeTextboxX_Achse = new PointCollection();
        public PointCollection ToSortedCanChangeTextboxY_Achse = new PointCollection();
        public PointCollection SortedCanChangeTextboxX_Achse = new PointCollection();
        public PointCollection SortedCanChangeTextboxY_Achse = new PointCollection();


        public PointCollection pcKeypointInSortedYR = new PointCollection();
        public PointCollection RelevantePointsCol = new PointCollection();


        public ObservableCollection<Textfeld2D> textfeld2DCollectionIDX = new ObservableCollection<Textfeld2D>();
        public ObservableCollection<Textfeld2D> textfeld2DCollectionIDY = new ObservableCollection<Textfeld2D>();

        public PointCollection MakierteDuebelX_Achse = new PointCollection();
        public PointCollection MakierteDuebelY_Achse = new PointCollection();
        public PointCollection ToSortedMakierteDuebelX_Achse = new PointCollection();
        public PointCollection ToSortedMakierteDuebelY_Achse = new PointCollection();
        public PointCollection SortedMakierteDuebelX_Achse = new PointCollection();
        public PointCollection SortedMakierteDuebelY_Achse = new PointCollection();

        public ObservableCollection<TextBlock> textBoxes = new ObservableCollection<TextBlock>();

        public Path myPath = new Path();
        #endregion


        #region z Achse Zeugs
        /// <summary>
        /// The four edge texts are passed as they stand, but each Enabled flag is inverted, so a
        /// disabled edge text field is handed over as true.
        /// </summary>
        public BetonRaender aktivebetonRaender = new BetonRaender(
        MainWindow.mainViewModel.InputViewModel.RandCxMinusText,
               MainWindow.mainViewModel.InputViewModel.RandCxPlusText,
               MainWindow.mainViewModel.InputViewModel.RandCyMinusText,
               MainWindow.mainViewModel.InputViewModel.RandCyPlusText,
        !MainWindow.mainViewModel.RandCxMinusTextEnabled, !MainWindow.mainViewModel.RandCxPlusTextEnabled, !MainWindow.mainViewModel.RandCyMinusTextEnabled, !MainWindow.mainViewModel.RandCyPlusTextEnabled);



        public PointCollection lochPunkte = new PointCollection();
        #endregion

        public Int32 duebel2Did;
        public Double duebel2DXCoords;
        public Double duebel2DYCoords;

        public Double width;
        public Double height;

        public Brush duebelColor;

        private Rectangle EditorDuebelMove = new Rectangle();

        public Shape AusgewaehlterAnker;

        public Int32 TextBoxXId;

        Double StartLineXCoordinate;
        Double StartLineYCoordinate;
        Double EndLineXCoordinate;
        Double EndLineYCoordinate;
        Double LineThichness;
        Int32 LineID;
        public Double TextBoxWidth;
        public Double TextBoxHeight;
        public Double TextSize;
        public Double ZommState;
        public Double TextDegreeDirection;
        public Int32 TextBoxId;


        public ObservableCollection<Int32> ChangebleTextboxXID = new ObservableCollection<Int32>();
        public ObservableCollection<Int32> ChangebleTextboxYID = new ObservableCollection<Int32>();

        public Double minX;
        public Double maxX;
        public Double minY;
        public Double maxY;
        public Double BetonminX;
        public Double BetonmaxX;
        public Double BetonminY;
        public Double BetonmaxY;
        public Boolean MarkierenSwitch;
        public Boolean LanglochEditor;
        public String TextfeldName;
        public Int32 SelectedTextfeldId;
        public Int32 SelectedTextfeldIdPlatte;
        public Int32 SelectedTextfeldIdPlatteY;
        public Double XFirstToSecond;
        public Double XLastPoint;
        public Double YFirstToSecond;
        public Double YLastPoint;
        public Double LastpointMasskette;
        public Double FirstpointMasskette;
        public Double LastpointMassketteY;
        public Double FirstpointMassketteY;
        public Double FirstAnker;
        public Double LastAnker;
        public Double FirstAnkerY;
        public Double LastAnkerY;
        public Int32 ClickedClassID;
        public Int32 UidToInt;

        private TextBox textbox_1;
        public Double ChangedX;
        public Double ChangedY;

        Textfeld2D SelectedTextfeld;
        UIElement uie;
        Object DataFromE;
        Point ShapesPositionXY;
        LineGeometry MassketteGeo;
        public Textfeld2D textfeld2D;

        public Double SelectedAnkerX;
        public Double SelectedAnkerY;


        public Int32 p;
        public Int32 q;
        public Int32 indexTextbox;
        int indexYTextbox;
        public Double maxXMK;
        public Double minXMK;
        public Double maxYMK;
        public Double minYMK;



        #endregion
        #region Text Eingabefelder Initialisieren

        public Double RealSetAnkerX;
        public Double RealSetAnkerY;
        public Double DifferenzOben;
        public Double DifferenzUnten;
        public Double DifferenzRechts;
        public Double DifferenzLinks;
        public Double DifferenzOben2;
        public Double DifferenzUnten2;
        public Double DifferenzRechts2;
        public Double DifferenzLinks2;
        public Point2D TextBoxstart;
        public Point2D TextBoxend;
        public Double TextboxInhalt;

        public Boolean LostFocusXY;

        public Double AnchorCounter;
        public Double enteredPosition_X;
        public Double enteredPosition_Y;
        public Double left;
        public Double top;
        public String YCoordinatesTextBox;
        public String XCoordinatesTextBox;
        public String YCoordinatesTextBoxClicked;
        public String XCoordinatesTextBoxClicked;



        public Double DurchmesserAnker;
        public Double vorbereitungPointsRE;
        public Double vorbereitungPointsLI;
        public Double vorbereitungPointsOB;
        public Double vorbereitungPointsUT;
        public Double leftxProp;
        public Double TopyProp;

        private Double WGroesse;
        private Double HGroesse;
        /// <summary>
        /// Both stay 0 when no non-round hole exists, because only the slot branch in the
        /// constructor assigns them.
        /// </summary>
        public Double LangHGroesse = 0d;
        public Double LangWGroesse = 0d;
        /// <summary>
        /// These four flags and ZDalleendlich are copied once from the input view model's edge
        /// checkboxes in the constructor.
        /// </summary>
        public Boolean ZDendlichLinks;
        private Boolean ZDendlichRechts;
        private Boolean ZDendlichOben;
        private Boolean ZDendlichUnten;
        private Boolean ZDalleendlich;
        public Boolean mustChangeSizeAll;
        public Boolean mustChangeSizeRight;
        public Boolean mustChangeSizeLeft;
        public Boolean mustChangeSizeTop;
        public Boolean mustChangeSizeBottom;
        public Double SmallestX;
        public Double SmallestY;
        public Double Rheight;
        public Double RWidht;
        #endregion



        private MultipleSelectViewModel MultipleSelectVM = new MultipleSelectViewModel();



        private Boolean isLeftMouseButtonDownOnWindow = false;
        private Boolean isDraggingSelectionRect = false;
        private Point origMouseDownPoint;
        bool isLeftMouseDownOnRectangle = false;
        bool isLeftMouseAndControlDownOnRectangle = false;
        bool isDraggingRectangle = false;


        public Double NewXCoordinate;
        public Double NewYCoordinate;



        public Point SelectedAnkerpoint;
        public bool checktb1, checktb2;

        private Int32 _LastMouseDownTime;
        private bool _LastMouseDownWasDoubleClick;
        private bool MarkiereGruppe;
        private bool _isRectDragInProg;
        public Shape ShapeInfos;
        public bool BTNLanglochVertikalVisiblity;
        public bool BTNLanglochHorizontalVisiblity;
        public bool BTNLanglochZuRundlochVisiblity;
        private bool MarkiereAN;
        private bool mouseDown;
        private Point mouseDownPos;
        public Point curMouseDownPoint;
        public Vector dragDelta;
        private Rect dragRect;

        #region constructor
        /// <summary>
        /// The order matters: view model first, then XAML, size and bindings, then handlers and
        /// drawing, then holes, geometry and finally zoom.
        /// </summary>
        public DuebelEditor()
        {

            // Reuses the editor view model kept on the main view model, so state there is shared
            // with other code; a fresh one is created only when none exists.
            viewModel = MainWindow.mainViewModel.AnkerGruppenEditorViewModel;

            if (viewModel == null)
            {
                viewModel = new AnkergruppenEditorViewModel();
            }
            
            // Replaces the coordinate list on that possibly shared view model, so coordinates from
            // an earlier session do not carry into this one.
            viewModel.Coordinatelist = new BindingList<Coordinates>();

            InitializeComponent();

            // Skalierung is used as a percentage: at 125 the window opens 1625 high and 2125 wide.
            Height = 1300 * MainWindow.mainViewModel.Skalierung / 100;
            Width = 1700 * MainWindow.mainViewModel.Skalierung / 100;
            
            // Sends the start scale through the coercion, so NaN or a value below 0.1 is corrected
            // before it is stored.
            ScaleValueDeditor = (double)OnCoerceScaleValue(myWindow, MainWindow.mainViewModel.Skalierung / 100);
            // The final assignment is the one that holds, so bindings in the XAML resolve against
            // viewModel rather than the window.
            DataContext = this;
            DataContext = viewModel;

            DataContext = viewModel;

            viewModel.Value1 = 0;

            // Passing true means the handler also runs for clicks that inner controls such as text
            // boxes have already marked handled.
            this.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(XCoordinateTextBox1_MouseDown), true);
            // Text selection is set up for every focus change and double-click in the window,
            // including events already handled.
            this.AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            this.AddHandler(Control.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText), true);

            redrawAll();

            // Clearing first leaves the group with exactly one hole per DuebelListe entry, in the
            // same order, whatever it held before.
            aktiveAnkerGruppe.Loecher.Clear();

            for (int i = 0; i < MainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                aktiveAnkerGruppe.Loecher.Add(MainWindow.mainViewModel.DuebelListe[i].Loch);
            }
            // i is bounded by Loecher.Count but indexes DuebelListe; both counts match because the
            // loop above has just filled Loecher from that list.
            for (int i = 0; i < aktiveAnkerGruppe.Loecher.Count; i++)
            {

                Loch aktLoch = MainWindow.mainViewModel.DuebelListe[i].Loch;

                // For a non-round hole, its Breite and Hoehe go into LangWGroesse and
                // LangHGroesse, so with several such holes the last one in the list sets the
                // values.
                if (!MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Rund)
                {
                    if (dEquals(MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Breite, 2.5))
                    {
                        LangWGroesse = MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Breite;
                    }
                    else
                    {
                        LangWGroesse = MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Breite;
                    }
                    if (dEquals(MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Hoehe, 2.5))
                    {
                        LangHGroesse = MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Hoehe;
                    }
                    else
                    {
                        LangHGroesse = MainWindow.mainViewModel.DuebelListe[i].Loch.ApLoch.Hoehe;
                    }
                }
                else
                {
                    // For a round hole, both sizes take whatever DurchmesserAnker holds at this
                    // point.
                    WGroesse = DurchmesserAnker;
                    HGroesse = DurchmesserAnker;
                }
                
            }

            // Copies the view model's extents into fields for later use by the editor's handlers.
            SmallestX = viewModel.SmallestXProperties;
            SmallestY = viewModel.SmallestYProperties;
            Rheight = viewModel.Rightheight;
            RWidht = viewModel.Rightwidth;

            // Runs only after the hole list and the size fields above have been set.
            AnkerVon3DÜbernehmen();

            CanvasScroll.ScrollToHorizontalOffset(2550);
            CanvasScroll.ScrollToVerticalOffset(2700);

            // Puts the drawing origin at the canvas centre: for example, a canvas 6000 wide gives
            // NullPunktX 3000.
            viewModel.NullPunktX = (G2DCanvas.Width / 2);
            viewModel.NullPunktY = (G2DCanvas.Height / 2);

            // Each edge state goes both into a private field and into the matching Main property
            // on the view model.
            ZDendlichLinks = MainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            ZDendlichRechts = MainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            ZDendlichOben = MainWindow.mainViewModel.InputViewModel.RandObenChecked;
            ZDendlichUnten = MainWindow.mainViewModel.InputViewModel.RandUntenChecked;

            ZDalleendlich = MainWindow.mainViewModel.InputViewModel.RandAlleChecked;
            viewModel.MainRandLinksChecked = MainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            viewModel.MainRandRechtsChecked = MainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            viewModel.MainRandObenChecked = MainWindow.mainViewModel.InputViewModel.RandObenChecked;
            viewModel.MainRandUntenChecked = MainWindow.mainViewModel.InputViewModel.RandUntenChecked;

            // The right and left distances are negated, while the top and bottom distances are
            // kept as they are. With Rechts 200, Links 150, Oben 100 and Unten 80, this gives the
            // x values -200 and -150 and the y values 100 and 80.
            vorbereitungPointsRE = viewModel.RandAbstandRechts * -1;
            vorbereitungPointsLI = viewModel.RandAbstandLinks * -1;
            vorbereitungPointsOB = viewModel.RandAbstandOben;
            vorbereitungPointsUT = viewModel.RandAbstandUnten;


            // Adds the corners in the order right-top, right-bottom, left-bottom, left-top, so
            // consecutive points share one side of the outline.
            BetonPoints.Add(new Point(vorbereitungPointsRE, vorbereitungPointsOB));
            BetonPoints.Add(new Point(vorbereitungPointsRE, vorbereitungPointsUT));
            BetonPoints.Add(new Point(vorbereitungPointsLI, vorbereitungPointsUT));
            BetonPoints.Add(new Point(vorbereitungPointsLI, vorbereitungPointsOB));

            // Each bound sorts the corners and takes the first or last one. For corners
            // (-150,-100), (150,-100), (150,100) and (-150,100), this gives minX -150, maxX 150,
            // minY -100 and maxY 100. An empty corner list makes First throw an
            // InvalidOperationException.
            minX = eckPoints.OrderBy(t => t.X).First().X;
            maxX = eckPoints.OrderBy(t => t.X).Last().X;

            minY = eckPoints.OrderBy(t => t.Y).First().Y;
            maxY = eckPoints.OrderBy(t => t.Y).Last().Y;

            // Called only after the plate bounds and BetonPoints have been filled.
            StandardMassketten();
            CanvasScroll.CanContentScroll = true;

            ScaleTransform st = new ScaleTransform();

            if (st != null)
            {
                Double sU = 0;
                // sU becomes twice the larger coordinate of the first corner, and a tie takes the
                // Y branch with the same value. Corner (150,100) gives 300. If the corners are
                // symmetric about the origin, this is the length of the longer side. At least one
                // corner must exist.
                if (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2 > viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2)
                {
                    sU = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2;
                }
                else
                {
                    sU = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2;
                }
                // As a LayoutTransform, the scale changes the canvas's layout size and therefore
                // the scroll range of CanvasScroll, not just how it is drawn.
                st = new ScaleTransform();
                G2DCanvas.LayoutTransform = st;


                Double maxGroesseSchmalsteSeite_Platte = sU;


                // The bands are 100 wide up to 1500, then one band runs from 1500 to 1700, and
                // larger plates get smaller scales. The first two bands both use 1.5. Each branch
                // scrolls to the scale times a band-specific base value.
                if (maxGroesseSchmalsteSeite_Platte > 1 && maxGroesseSchmalsteSeite_Platte < 200)
                {
                    st.ScaleX = 1.5;
                    st.ScaleY = 1.5;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 1000);
                }
                else if (maxGroesseSchmalsteSeite_Platte >= 200 && maxGroesseSchmalsteSeite_Platte < 300)
                {

                    st.ScaleX = 1.5;
                    st.ScaleY = 1.5;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 1000);
                }
                else if (maxGroesseSchmalsteSeite_Platte >= 300 && maxGroesseSchmalsteSeite_Platte < 400)
                {
                    // Example: sU 300 gives a scale of 1.37, a vertical offset of 1.37 × 1080 =
                    // 1479.6 and a horizontal offset of 1.37 × 980 = 1342.6.
                    st.ScaleX = 1.37;
                    st.ScaleY = 1.37;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1080);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 980);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 400 && maxGroesseSchmalsteSeite_Platte < 500)
                {
                    st.ScaleX = 1.22;
                    st.ScaleY = 1.22;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 1030);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 900);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 500 && maxGroesseSchmalsteSeite_Platte < 600)
                {
                    st.ScaleX = 1.12;
                    st.ScaleY = 1.12;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 987);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 850);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 600 && maxGroesseSchmalsteSeite_Platte < 700)
                {
                    st.ScaleX = 1.02;
                    st.ScaleY = 1.02;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 940);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 800);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 700 && maxGroesseSchmalsteSeite_Platte < 800)
                {
                    st.ScaleX = 0.93;
                    st.ScaleY = 0.93;


                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 880);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 720);


                }
                else if (maxGroesseSchmalsteSeite_Platte >= 800 && maxGroesseSchmalsteSeite_Platte < 900)
                {
                    st.ScaleX = 0.86;
                    st.ScaleY = 0.86;


                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 835);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 660);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 900 && maxGroesseSchmalsteSeite_Platte < 1000)
                {
                    st.ScaleX = 0.8;
                    st.ScaleY = 0.8;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 785);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 600);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 1000 && maxGroesseSchmalsteSeite_Platte < 1100)
                {
                    st.ScaleX = 0.75;
                    st.ScaleY = 0.75;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 735);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 540);
                }
                else if (maxGroesseSchmalsteSeite_Platte >= 1100 && maxGroesseSchmalsteSeite_Platte < 1200)
                {
                    st.ScaleX = 0.7;
                    st.ScaleY = 0.7;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 680);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 470);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 1200 && maxGroesseSchmalsteSeite_Platte < 1300)
                {
                    st.ScaleX = 0.66;
                    st.ScaleY = 0.66;


                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 635);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);


                }
                else if (maxGroesseSchmalsteSeite_Platte >= 1300 && maxGroesseSchmalsteSeite_Platte < 1400)
                {
                    st.ScaleX = 0.62;
                    st.ScaleY = 0.62;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 580);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 370);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 1400 && maxGroesseSchmalsteSeite_Platte < 1500)
                {
                    st.ScaleX = 0.58;
                    st.ScaleY = 0.58;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 530);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);

                }
                else if (maxGroesseSchmalsteSeite_Platte >= 1500 && maxGroesseSchmalsteSeite_Platte < 1700)
                {
                    st.ScaleX = 0.52;
                    st.ScaleY = 0.52;

                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);

                }
                else 
                {
                    // Reached when sU is 1 or less (including zero or negative corner values) or
                    // 1700 and more; both offsets become 0.4 × 400 = 160.
                    st.ScaleX = 0.4;
                    st.ScaleY = 0.4;
                    CanvasScroll.ScrollToVerticalOffset(st.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(st.ScaleY * 400);

                }

            }
        }
        #endregion
    }
}
