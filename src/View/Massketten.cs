/*
 * Draws the dimension chains of a 3D anchor-plate view as children of a ModelVisual3D. For each
 * segment returned by MasskettenStatics.getPointsMK it adds a Masskette line and a Textfeld label
 * placed at that line's midpoint. Each label's value binds two-way to a dependency property of
 * this instance, or to an element of the Achsabstaende collections. Its tooltip binds one-way to
 * the matching "TT" property on MainWindow.mainViewModel. zeichneMasskette empties and rebuilds
 * all children from the view model's current flags: once in the constructor, then whenever
 * NeuZeichnen or AbstandETextEnabled changes while drawing is not paused. Because a rebuild
 * creates new labels, the names in ListeRotMarkierteTextfelder are recoloured red after each
 * rebuild.
 */
using AnchorDesign.Statics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;

namespace AnchorDesign.View
{
    /// <summary>
    /// All chains and labels live in Children, which zeichneMasskette clears and refills on every
    /// redraw, so anything added to Children from outside is removed by the next rebuild.
    /// </summary>
    public class Massketten : ModelVisual3D
    {
        /// <summary>
        /// Static, so both lights are shared by every instance; each constructor call through
        /// setSzene replaces them with new objects.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;

        //Sammlung der Achsabstände und der Anzahl der jeweiligen Richtung
        public ObservableCollection<double> Achsabstaende_sx
        {
            get => (ObservableCollection<double>)GetValue(Achsabstaende_sxProperty);
            set => SetValue(Achsabstaende_sxProperty, value);
        }
        /// <summary>
        /// The default collection in the metadata is created once at registration. Every Massketten
        /// object that never assigns its own collection reads and writes that same instance through
        /// its index bindings.
        /// </summary>
        public static readonly DependencyProperty Achsabstaende_sxProperty = DependencyProperty.Register(
            nameof(Achsabstaende_sx),
            typeof(ObservableCollection<double>),
            typeof(Massketten),
            new PropertyMetadata(new ObservableCollection<double>())
        );
        /// <summary>
        /// Counterpart of Achsabstaende_sx for chains drawn along z: labels whose binding name
        /// contains Text_achs_sy, and the labels of the z anchor row, bind into this collection.
        /// </summary>
        public ObservableCollection<double> Achsabstaende_sy
        {
            get => (ObservableCollection<double>)GetValue(Achsabstaende_syProperty);
            set => SetValue(Achsabstaende_syProperty, value);
        }
        public static readonly DependencyProperty Achsabstaende_syProperty = DependencyProperty.Register(
            nameof(Achsabstaende_sy),
            typeof(ObservableCollection<double>),
            typeof(Massketten),
            new PropertyMetadata(new ObservableCollection<double>()));

        /// <summary>
        /// Default 150. The diameter label binds to this property on the instance, while the circle
        /// geometry is sized from the view model's InputViewModel.DurchmesserText, so the two
        /// values are separate.
        /// </summary>
        public static readonly DependencyProperty DurchmesserTextProperty = DependencyProperty.Register(
            nameof(DurchmesserText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(150d)
        );

        /// <summary>
        /// Gruppe der rot markierten Textfeldmaße
        /// </summary>
        public ObservableCollection<string> ListeRotMarkierteTextfelder
        {
            // Holds label names, which OnNeuZeichnenChanged passes one by one to aendereFarbe
            // after a rebuild. This property has no change callback and its collection events are
            // not observed, so editing the list recolours nothing until the next redraw.
            get => (ObservableCollection<string>)GetValue(ListeRotMarkierteTextfelderProperty);
            set => SetValue(ListeRotMarkierteTextfelderProperty, value);
        }
        public static readonly DependencyProperty ListeRotMarkierteTextfelderProperty = DependencyProperty.Register(
            nameof(ListeRotMarkierteTextfelder),
            typeof(ObservableCollection<string>),
            typeof(Massketten),
            new PropertyMetadata(new ObservableCollection<string>()));

        /// <summary>
        /// NeuZeichnen auslösen um Verzögerung der MasterMask Updates zu vermeiden
        /// </summary>
        public bool NeuZeichnen
        {
            // The value is never read while drawing; only a change matters, so callers flip it
            // (true to false or back) to force a rebuild. Assigning the value it already holds
            // raises no change callback and draws nothing.
            get => (bool)GetValue(NeuZeichnenProperty);
            set => SetValue(NeuZeichnenProperty, value);
        }
        /// <summary>
        /// Default true, so the first assignment of false already counts as a change and redraws.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty = DependencyProperty.Register(
            nameof(NeuZeichnen),
            typeof(bool),
            typeof(Massketten),
            new PropertyMetadata(true, OnNeuZeichnenChanged));
        
        /// <summary>
        /// NeuZeichnen und rote Markierungen setzen
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Two gates. While the view model's ZeichenPause is set, the change is dropped and is
            // not replayed later. Otherwise dEquals filters out changes whose old and new values
            // compare equal. Both properties using this callback are bool, so the bool branch of
            // dEquals decides here.
            if (!MainWindow.mainViewModel.ZeichenPause && !dEquals(e.NewValue, e.OldValue))
            {
                ((Massketten)d).zeichneMasskette();
                // Red marks have to follow the redraw: zeichneMasskette discards every old
                // Textfeld and creates new ones in black or blue, so earlier recolouring is gone.
                // Each name in the list costs one aendereFarbe call, and each call visits every
                // child.
                foreach (var tfName in ((Massketten)d).ListeRotMarkierteTextfelder)
                {
                    ((Massketten)d).aendereFarbe(tfName, Colors.Red);
                }
            }
        }

        /// <summary>
        /// getterine setterine
        /// </summary>
        public double DickehText
        {
            // Default 0. Like the other value properties below, it only stores a number and has no
            // change callback, so an edit made through a bound label does not redraw the chains.
            get => (double)GetValue(DickehTextProperty);
            set => SetValue(DickehTextProperty, value);
        }

        public double RandCxMinusText
        {
            // Both RandCx values default to 100, while both RandCy values default to 0. A label
            // bound to one of them writes user edits straight back here.
            get => (double)GetValue(RandCxMinusTextProperty);
            set => SetValue(RandCxMinusTextProperty, value);
        }
        public double RandCxPlusText
        {
            get => (double)GetValue(RandCxPlusTextProperty);
            set => SetValue(RandCxPlusTextProperty, value);
        }
        public double RandCyMinusText
        {
            get => (double)GetValue(RandCyMinusTextProperty);
            set => SetValue(RandCyMinusTextProperty, value);
        }
        public double RandCyPlusText
        {
            get => (double)GetValue(RandCyPlusTextProperty);
            set => SetValue(RandCyPlusTextProperty, value);
        }
        /// <summary>
        /// The four Rand_l properties all default to 100. Bindings find them by string, so a
        /// BindingName from MasskettenStatics must match a wrapper name exactly for its label to
        /// show a value.
        /// </summary>
        public double Rand_lxNegText
        {
            get => (double)GetValue(Rand_lxNegTextProperty);
            set => SetValue(Rand_lxNegTextProperty, value);
        }
        public double Rand_lxPosText
        {
            get => (double)GetValue(Rand_lxPosTextProperty);
            set => SetValue(Rand_lxPosTextProperty, value);
        }
        public double Rand_lyNegText
        {
            get => (double)GetValue(Rand_lyNegTextProperty);
            set => SetValue(Rand_lyNegTextProperty, value);
        }
        public double Rand_lyPosText
        {
            get => (double)GetValue(Rand_lyPosTextProperty);
            set => SetValue(Rand_lyPosTextProperty, value);
        }

        /// <summary>
        /// getterine setterine
        /// </summary>
        public double DurchmesserText
        {
            get => (double)GetValue(DurchmesserTextProperty);
            set => SetValue(DurchmesserTextProperty, value);
        }
        public double DimxText
        {
            // Backed by AnbauteilDimXProperty, which is registered under the name DimxText. A
            // binding path uses that registered name, not the field name, so a BindingName of
            // DimxText resolves here.
            get => (double)GetValue(AnbauteilDimXProperty);
            set => SetValue(AnbauteilDimXProperty, value);
        }
        public double DimyText
        {
            get => (double)GetValue(AnbauteilDimYProperty);
            set => SetValue(AnbauteilDimYProperty, value);
        }
        /// <summary>
        /// Backed by AnbauteilDimTProperty, default 10. The same thickness value, read from the
        /// view model, also sets the height of the anchor circle.
        /// </summary>
        public double DimtText
        {
            get => (double)GetValue(AnbauteilDimTProperty);
            set => SetValue(AnbauteilDimTProperty, value);
        }

        public double AbstandEText
        {
            // Backed by AbstandEProperty, default 0. The anchor circle's height adds the view
            // model's AbstandEText to the thickness, plus 2.
            get => (double)GetValue(AbstandEProperty);
            set => SetValue(AbstandEProperty, value);
        }

        public bool AbstandETextEnabled
        {
            // Unlike the other value properties, this flag is registered with
            // OnNeuZeichnenChanged, so toggling it also rebuilds all chains and reapplies the red
            // marks.
            get => (bool)GetValue(AbstandETextEnabledProperty);
            set => SetValue(AbstandETextEnabledProperty, value);
        }

        /// <summary>
        /// Dependency-Properties
        /// </summary>
        public static readonly DependencyProperty RandCxMinusTextProperty = DependencyProperty.Register(
            nameof(RandCxMinusText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(100d)
        );
        public static readonly DependencyProperty RandCxPlusTextProperty = DependencyProperty.Register(
            nameof(RandCxPlusText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(100d)
        );
        /// <summary>
        /// The Cy pair defaults to 0, unlike the Cx pair, which defaults to 100.
        /// </summary>
        public static readonly DependencyProperty RandCyPlusTextProperty = DependencyProperty.Register(
            nameof(RandCyPlusText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(0d)
        );
        public static readonly DependencyProperty RandCyMinusTextProperty = DependencyProperty.Register(
            nameof(RandCyMinusText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(0d)
        );

        public static readonly DependencyProperty DickehTextProperty = DependencyProperty.Register(
            nameof(DickehText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(0d)
        );

        public static readonly DependencyProperty Rand_lxPosTextProperty = DependencyProperty.Register(
            nameof(Rand_lxPosText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(100d)
        );
        public static readonly DependencyProperty Rand_lxNegTextProperty = DependencyProperty.Register(
            nameof(Rand_lxNegText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(100d)
        );
        public static readonly DependencyProperty Rand_lyPosTextProperty = DependencyProperty.Register(
            nameof(Rand_lyPosText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(100d)
        );
        public static readonly DependencyProperty Rand_lyNegTextProperty = DependencyProperty.Register(
            nameof(Rand_lyNegText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(100d)
        );

        /// <summary>
        /// The dimension properties keep field names that differ from their registered names
        /// (DimxText, DimyText, DimtText); code that looks them up by string must use the
        /// registered names.
        /// </summary>
        public static readonly DependencyProperty AnbauteilDimXProperty = DependencyProperty.Register(
            nameof(DimxText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(200d)
        );
        public static readonly DependencyProperty AnbauteilDimYProperty = DependencyProperty.Register(
            nameof(DimyText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(200d)
        );
        public static readonly DependencyProperty AnbauteilDimTProperty = DependencyProperty.Register(
            nameof(DimtText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(10d)
        );
        /// <summary>
        /// Registered under AbstandEText with default 0; the wrapper property of that name reads
        /// and writes it.
        /// </summary>
        public static readonly DependencyProperty AbstandEProperty = DependencyProperty.Register(
            nameof(AbstandEText),
            typeof(double),
            typeof(Massketten),
            new PropertyMetadata(0d)
        );
        /// <summary>
        /// Shares OnNeuZeichnenChanged with NeuZeichnen, so with drawing not paused, any real
        /// change of this bool redraws.
        /// </summary>
        public static readonly DependencyProperty AbstandETextEnabledProperty = DependencyProperty.Register(
            nameof(AbstandETextEnabled),
            typeof(bool),
            typeof(Massketten),
            new PropertyMetadata(false, OnNeuZeichnenChanged)
        );

        /// <summary>
        /// Builds the scene content, then draws once from the view model's state at construction
        /// time.
        /// </summary>
        public Massketten()
        {
            //liefert true, solange die Ansicht im Designer läuft:
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // Returns before Content or Children are touched, so the designer never reaches
                // the reads of MainWindow.mainViewModel in zeichneMasskette.
                return;
            }
            // Content holds the group returned by setSzene; the chains and labels go into
            // Children, not into that group.
            Content = setSzene();

            // Requires MainWindow.mainViewModel to exist already. When the plate view flag is set,
            // InputViewModel and its SelectedAnkerPlatte must exist too, because the drawing reads
            // them.
            zeichneMasskette();

        }
        private Model3DGroup setSzene()
        {
            var m3dGroup = new Model3DGroup();

            // Writes the static field, replacing the light of any earlier instance.
            // ColorConverter.ConvertFromString returns object, hence the cast to Color.
            myDirectionalLight = new DirectionalLight
            {
                Color = (Color)ColorConverter.ConvertFromString("#303030"),
                Direction = new Vector3D(-300, -500, -300)
            };

            myDirectionalLightBack = new DirectionalLight
            {
                Color = (Color)ColorConverter.ConvertFromString("#2e2e2e"),
                Direction = new Vector3D(1000, 2000, 1000)
            };

            return m3dGroup;
        }
        /// <summary>
        /// Rebuilds every chain in a fixed order. Sections gated by AnsUntergrundChecked draw in
        /// black; sections gated by AnsAnkerplatteChecked draw in blue. Each section asks
        /// getPointsMK for its own list of segments and adds a Masskette and a bound Textfeld per
        /// segment.
        /// </summary>
        private void zeichneMasskette()
        {
            // Clearing first makes each call a full rebuild; without it, every redraw would stack
            // another copy of all chains and labels.
            Children.Clear();

            
            // The three black sections repeat this same test, each with its own flag combination
            // for getPointsMK.
            if (MainWindow.mainViewModel.AnsUntergrundChecked)
            {
                //x-Dir OUT
                ObservableCollection<Backend.MasskettenData> PointsMK_XDir = new ObservableCollection<Backend.MasskettenData>();
                // The returned collection replaces the empty one created just above. The loop
                // handles any count, and with zero segments this section adds nothing.
                PointsMK_XDir = MasskettenStatics.getPointsMK(true, false,
                                                              true, true, false, false, false, false);
                for (int i = 0; i < PointsMK_XDir.Count; i++)
                {
                    // Masskette receives the axis string and an offset. Offsets differ per
                    // section: -50 here, 50 for the black z chain, 80 and 40 for the blue x
                    // chains.
                    Masskette mask = new Masskette(PointsMK_XDir[i].Startpunkt, PointsMK_XDir[i].Endpunkt, Colors.Black, "x", -50, "unbenannt");
                    Children.Add(mask);
                    // The label is placed at mask.Mittelpunkt, so it can only be built after the
                    // Masskette. "{0:0.#}" is a .NET custom format showing at most one decimal,
                    // e.g. 12.34 as 12.3 and 12.0 as 12.
                    Textfeld tf = new Textfeld(PointsMK_XDir[i].Startpunkt, 
                                               PointsMK_XDir[i].Endpunkt, 
                                               mask.Mittelpunkt, 
                                               Colors.Black, 
                                               PointsMK_XDir[i].BindingName, 
                                               "{0:0.#}", 
                                               "");
                    //Im Textfeld Binding der Werte: Unterscheiden, ob die Achsabstände angezeigt werden sollen (wegen der Sammlung). 
                    //Falls nicht mit dem Achsabstände-Textfeld zeichnen:
                    int nummerInListe = 0;
                    if ((PointsMK_XDir[i].BindingName).Contains("Text_achs_sx"))
                    {
                        // Keeps only the name's digits and parses them as the collection index.
                        // Example: Text_achs_sx3 gives "3", so the label binds to
                        // Achsabstaende_sx[3]. A name of this kind must contain a digit, because
                        // int.Parse of an empty string throws FormatException and stops the whole
                        // redraw. All digits are joined, so digits in two places would form one
                        // larger number.
                        nummerInListe = int.Parse(new string((PointsMK_XDir[i].BindingName).Where(char.IsDigit).ToArray()));
                    }
                    //bind Inhalt
                    Binding myBindingInhalt = PointsMK_XDir[i].BindingName.Contains("Text_achs_sx")
                        ? new Binding("Achsabstaende_sx[" + nummerInListe + "]")
                        : new Binding(PointsMK_XDir[i].BindingName);
                    // The source is this control, so every path names a property of Massketten.
                    // TwoWay with PropertyChanged writes each edit in the label straight back into
                    // that property or collection element.
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = PointsMK_XDir[i].BindingName.Contains("Text_achs_sx")
                        ? new Binding("Achsabstaende_sxTT[" + nummerInListe + "]")
                        : new Binding(PointsMK_XDir[i].BindingName + "TT");
                    // Tooltips come from the view model instead. The path is the binding name with
                    // TT appended, or Achsabstaende_sxTT[n] with the same index as the value
                    // binding, so value and tooltip stay paired.
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);

                    // Each segment adds its Masskette first and then its Textfeld, so Children
                    // holds chain and label pairs in segment order.
                    Children.Add(tf);
                }
            }

            // Same steps as the black x section, but along z with offset 50, and names containing
            // Text_achs_sy index into Achsabstaende_sy.
            if (MainWindow.mainViewModel.AnsUntergrundChecked)
            {
                //z-Dir OUT
                ObservableCollection<Backend.MasskettenData> PointsMK_ZDir = new ObservableCollection<Backend.MasskettenData>();
                PointsMK_ZDir = MasskettenStatics.getPointsMK(true, false,
                                                              true, false, true, false, false, false);

                for (int i = 0; i < PointsMK_ZDir.Count; i++)
                {
                    Masskette mask = new Masskette(PointsMK_ZDir[i].Startpunkt, PointsMK_ZDir[i].Endpunkt, Colors.Black, "z", 50, "unbenannt");
                    Children.Add(mask);
                    Textfeld tf = new Textfeld(PointsMK_ZDir[i].Startpunkt, 
                                               PointsMK_ZDir[i].Endpunkt, 
                                               mask.Mittelpunkt, 
                                               Colors.Black, 
                                               PointsMK_ZDir[i].BindingName, 
                                               "{0:0.#}", 
                                               "");
                    //Im Textfeld Binding der Werte: Unterscheiden, ob die Achsabstände angezeigt werden sollen (wegen der Sammlung). 
                    //Falls nicht mit dem Achsabstände-Textfeld zeichnen:
                    int nummerInListe = 0;
                    if ((PointsMK_ZDir[i].BindingName).Contains("Text_achs_sy"))
                    {
                        // Same digit extraction as for sx; the index here goes into
                        // Achsabstaende_sy and Achsabstaende_syTT.
                        nummerInListe = int.Parse(new string((PointsMK_ZDir[i].BindingName).Where(char.IsDigit).ToArray()));
                    }
                    //bind Inhalt
                    Binding myBindingInhalt = PointsMK_ZDir[i].BindingName.Contains("Text_achs_sy")
                        ? new Binding("Achsabstaende_sy[" + nummerInListe + "]")
                        : new Binding(PointsMK_ZDir[i].BindingName);
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = PointsMK_ZDir[i].BindingName.Contains("Text_achs_sy")
                        ? new Binding("Achsabstaende_syTT[" + nummerInListe + "]")
                        : new Binding(PointsMK_ZDir[i].BindingName + "TT");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);

                    Children.Add(tf);
                }
            }

            //yz-Dir OUT
            if (MainWindow.mainViewModel.AnsUntergrundChecked)
            {
                // No Achsabstaende branch in this section: every yz segment binds directly by its
                // BindingName.
                ObservableCollection<Backend.MasskettenData> PointsMK_YZDir = new ObservableCollection<Backend.MasskettenData>();
                PointsMK_YZDir = MasskettenStatics.getPointsMK(true, false,
                                                              false, false, false, true, false, false);

                for (int i = 0; i < PointsMK_YZDir.Count; i++)
                {
                    // Axis "yz" with offset 40; the blue yz section further down uses the same
                    // values and differs only in colour.
                    Masskette mask03 = new Masskette(PointsMK_YZDir[i].Startpunkt, 
                                                     PointsMK_YZDir[i].Endpunkt, 
                                                     Colors.Black, 
                                                     "yz", 
                                                     40, 
                                                     "unbenannt");
                    Children.Add(mask03);
                    Textfeld tf = new Textfeld(PointsMK_YZDir[i].Startpunkt, 
                                               PointsMK_YZDir[i].Endpunkt, 
                                               mask03.Mittelpunkt, 
                                               Colors.Black, 
                                               PointsMK_YZDir[i].BindingName, 
                                               "{0:0.#}", 
                                               "");
                    //bind Inhalt
                    Binding myBindingInhalt = new Binding(PointsMK_YZDir[i].BindingName);
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = new Binding(PointsMK_YZDir[i].BindingName + "TT");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                    Children.Add(tf);
                }
            }
            //x-Dir IN
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                ObservableCollection<Backend.MasskettenData> PointsMK_XDir = new ObservableCollection<Backend.MasskettenData>();
                // From here on every section is gated by AnsAnkerplatteChecked and drawn in blue,
                // so the two flags show or hide the black and blue groups independently.
                PointsMK_XDir = MasskettenStatics.getPointsMK(false, true, false, true, false, false, false, false);

                for (int i = 0; i < PointsMK_XDir.Count; i++)
                {
                    // Offset 80 sets this chain apart from the two other blue x sections, which
                    // both use 40.
                    Masskette mask = new Masskette(PointsMK_XDir[i].Startpunkt, 
                                                   PointsMK_XDir[i].Endpunkt, 
                                                   Colors.Blue, 
                                                   "x", 
                                                   80, 
                                                   "unbenannt");
                    Children.Add(mask);
                    Textfeld tf = new Textfeld(PointsMK_XDir[i].Startpunkt, 
                                               PointsMK_XDir[i].Endpunkt,
                                               mask.Mittelpunkt, 
                                               Colors.Blue, 
                                               PointsMK_XDir[i].BindingName, 
                                               "{0:0.#}", 
                                               "");
                    //bind Inhalt
                    Binding myBindingInhalt = new Binding(PointsMK_XDir[i].BindingName);
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = new Binding(PointsMK_XDir[i].BindingName + "TT");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                    Children.Add(tf);
                }
            }
            //z-Dir IN
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                ObservableCollection<Backend.MasskettenData> PointsMK_ZDir = new ObservableCollection<Backend.MasskettenData>();
                PointsMK_ZDir = MasskettenStatics.getPointsMK(false, true, false, false, true, false, false, false);

                for (int i = 0; i < PointsMK_ZDir.Count; i++)
                {
                    double zOffset = -80;
                    // Reads SelectedAnkerPlatte, which must be set whenever the plate view is on.
                    // For Id 60000 the offset changes from -80 to -120.
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000) //ROD => Masskette weiter unten
                    {
                        zOffset = -120;
                    }
                    Masskette mask = new Masskette(PointsMK_ZDir[i].Startpunkt, 
                                                   PointsMK_ZDir[i].Endpunkt,
                                                   Colors.Blue, 
                                                   "z", 
                                                   zOffset, 
                                                   "unbenannt");
                    Children.Add(mask);
                    Textfeld tf = new Textfeld(PointsMK_ZDir[i].Startpunkt,
                                               PointsMK_ZDir[i].Endpunkt, 
                                               mask.Mittelpunkt, 
                                               Colors.Blue, 
                                               PointsMK_ZDir[i].BindingName, 
                                               "{0:0.#}", 
                                               "");
                    //bind Inhalt
                    Binding myBindingInhalt = new Binding(PointsMK_ZDir[i].BindingName);
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = new Binding(PointsMK_ZDir[i].BindingName + "TT");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                    Children.Add(tf);
                }
            }

            //kreisförmige Darstellung der Minimalanordnung:
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked && (MainWindow.mainViewModel.RundeAnkergruppeVisible == Visibility.Visible))
            {
                // Drawn only when the plate view is on and the view model's
                // RundeAnkergruppeVisible is Visible.
                ObservableCollection<Backend.MasskettenData> PointsMK_DurchmesserText = new ObservableCollection<Backend.MasskettenData>();
                List<Backend.Point2D> pl = new List<Backend.Point2D>();
                // Asks for 32 points at start angle 0: createAnchorCircle spaces them 360 / 32 =
                // 11.25° apart on a circle of the given diameter centred on the origin.
                pl = createAnchorCircle(MainWindow.mainViewModel.InputViewModel.DurchmesserText, 32, 0);
                var plH = new List<Point3D>();
                for (int i = 0; i < pl.Count; i++)
                {
                    // Maps the 2D circle into the horizontal plane. 2D X becomes 3D X plus
                    // VerschiebungDlx, 2D Y becomes 3D Z minus VerschiebungDly, and the height is
                    // AbstandEText + DimtText + 2. Example: AbstandE 0 and Dimt 10 put the circle
                    // at y = 12.
                    plH.Add(new Point3D((pl[i].X + MainWindow.mainViewModel.VerschiebungDlx), (MainWindow.mainViewModel.InputViewModel.AbstandEText + MainWindow.mainViewModel.InputViewModel.DimtText + 2), (pl[i].Y - MainWindow.mainViewModel.VerschiebungDly)));
                }

                // Repeats the first point as the 33rd, so the polyline closes back onto its start.
                plH.Add(new Point3D((pl[0].X + MainWindow.mainViewModel.VerschiebungDlx), (MainWindow.mainViewModel.InputViewModel.AbstandEText + MainWindow.mainViewModel.InputViewModel.DimtText + 2), (pl[0].Y - MainWindow.mainViewModel.VerschiebungDly)));
                // plH is passed by ref, so Linie3D may reassign or change the list before plH[0]
                // and plH[16] are read below.
                Backend.Linie3D l3d = new Backend.Linie3D(ref plH, 0.5, Colors.Blue, 0, null, "xz", false);
                Children.Add(l3d);
                double z = MainWindow.mainViewModel.InputViewModel.AbstandEText + MainWindow.mainViewModel.InputViewModel.DimtText + 2;
                // plH[0] and plH[16] lie half a circle apart, so they span the diameter. Trace for
                // diameter 150: point 0 is at -90°, giving X = 75·sin(-90°) = -75 and Y = 0. Point
                // 16 is at 16·11.25 - 90 = 90°, giving X = 75. The chain therefore runs 150 along
                // x at height z, both ends shifted by VerschiebungDlx.
                PointsMK_DurchmesserText.Add(new Backend.MasskettenData(new Point3D(plH[0].X, z, plH[0].Z), new Point3D(plH[16].X, z, plH[16].Z), "DurchmesserText"));
                // The offset is the radius plus 40, so it grows with the circle, e.g. 75 + 40 =
                // 115 for diameter 150.
                Masskette mask = new Masskette(PointsMK_DurchmesserText[0].Startpunkt, 
                                               PointsMK_DurchmesserText[0].Endpunkt,
                                               Colors.Blue, 
                                               "x", 
                                               MainWindow.mainViewModel.InputViewModel.DurchmesserText / 2 + 40,
                                               "unbenannt");
                Children.Add(mask);
                // This label is lifted 10 in y and 10 in z from the chain midpoint, while the
                // other sections use Mittelpunkt unchanged.
                Textfeld tf = new Textfeld(PointsMK_DurchmesserText[0].Startpunkt,
                                           PointsMK_DurchmesserText[0].Endpunkt,
                                           new Point3D(mask.Mittelpunkt.X, mask.Mittelpunkt.Y + 10, mask.Mittelpunkt.Z + 10),
                                           Colors.Blue, 
                                           PointsMK_DurchmesserText[0].BindingName, 
                                           "{0:0.#}",
                                           "");
                //bind Inhalt
                Binding myBindingInhalt = new Binding(PointsMK_DurchmesserText[0].BindingName);
                // Shows this instance's DurchmesserText (default 150), which is a separate value
                // from the view model diameter used for the circle above.
                myBindingInhalt.Source = this;
                myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBindingInhalt.Mode = BindingMode.TwoWay;
                BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                //bind ToolTip
                Binding myBindingToolTip = new Binding(PointsMK_DurchmesserText[0].BindingName + "TT");
                myBindingToolTip.Source = MainWindow.mainViewModel;
                myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBindingToolTip.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                Children.Add(tf);
            }

            // Only for plate Id 60000: adds a single blue z chain at offset -35.
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked && MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                ObservableCollection<Backend.MasskettenData> PointsMK_ROD = new ObservableCollection<Backend.MasskettenData>();
                PointsMK_ROD = MasskettenStatics.getPointsMK(false, false,
                                                              false, false, true, false, false, true);

                // Reads only the first segment, with no loop. getPointsMK must return at least one
                // entry here, or indexing [0] throws ArgumentOutOfRangeException.
                Masskette mask = new Masskette(PointsMK_ROD[0].Startpunkt, 
                                               PointsMK_ROD[0].Endpunkt,
                                               Colors.Blue, 
                                               "z", 
                                               -35, "unbenannt");
                Children.Add(mask);
                Textfeld tf = new Textfeld(PointsMK_ROD[0].Startpunkt, 
                                           PointsMK_ROD[0].Endpunkt, 
                                           mask.Mittelpunkt, 
                                           Colors.Blue, 
                                           PointsMK_ROD[0].BindingName, 
                                           "{0:0.#}", 
                                           "");
                //bind Inhalt
                Binding myBindingInhalt = new Binding(PointsMK_ROD[0].BindingName);
                myBindingInhalt.Source = this;
                myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBindingInhalt.Mode = BindingMode.TwoWay;
                BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                //bind ToolTip
                Binding myBindingToolTip = new Binding(PointsMK_ROD[0].BindingName + "TT");
                myBindingToolTip.Source = MainWindow.mainViewModel;
                myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBindingToolTip.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                Children.Add(tf);
            }

            //AnkerReihe x
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                ObservableCollection<Backend.MasskettenData> PointsMK_Achsabstaende_sx = new ObservableCollection<Backend.MasskettenData>();
                // Unlike the earlier sections, the value bindings below use the loop index rather
                // than the segment's BindingName; the name is still passed to Textfeld.
                PointsMK_Achsabstaende_sx = MasskettenStatics.getPointsMK(false, false, true, true, false, false, false, false);

                for (int i = 0; i < PointsMK_Achsabstaende_sx.Count; i++)
                {
                    Masskette mask = new Masskette(PointsMK_Achsabstaende_sx[i].Startpunkt,
                                                   PointsMK_Achsabstaende_sx[i].Endpunkt,
                                                   Colors.Blue,
                                                   "x",
                                                   40,
                                                   "unbenannt");
                    Children.Add(mask);
                    Textfeld tf = new Textfeld(PointsMK_Achsabstaende_sx[i].Startpunkt,
                                               PointsMK_Achsabstaende_sx[i].Endpunkt,
                                               mask.Mittelpunkt,
                                               Colors.Blue,
                                               PointsMK_Achsabstaende_sx[i].BindingName,
                                               "{0:0.#}",
                                               "");
                    //bind Inhalt
                    Binding myBindingInhalt = new Binding("Achsabstaende_sx[" + (i + 1) + "]");
                    // Segment i binds to entry i + 1, so the first segment shows
                    // Achsabstaende_sx[1] and entry 0 is not read here. With three segments, the
                    // collection needs at least four entries for every label to resolve. The
                    // tooltip uses the same index in Achsabstaende_sxTT.
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = new Binding("Achsabstaende_sxTT[" + (i + 1) + "]");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                    Children.Add(tf);
                }
            }

            //AnkerReihe z
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                ObservableCollection<Backend.MasskettenData> PointsMK_Achsabstaende_sy = new ObservableCollection<Backend.MasskettenData>();
                PointsMK_Achsabstaende_sy = MasskettenStatics.getPointsMK(false, false, true, false, true, false, false, false);

                for (int i = 0; i < PointsMK_Achsabstaende_sy.Count; i++)
                {
                    // Offset -40, or -80 for plate Id 60000: the same shift of 40 as in the blue z
                    // section above.
                    double zOffset = -40;
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000) //ROD => Masskette weiter unten
                    {
                        zOffset = -80;
                    }
                    Masskette mask = new Masskette(PointsMK_Achsabstaende_sy[i].Startpunkt,
                                                  PointsMK_Achsabstaende_sy[i].Endpunkt,
                                                  Colors.Blue,
                                                  "z",
                                                   zOffset,
                                                   "unbenannt");
                    Children.Add(mask);
                    Textfeld tf = new Textfeld(PointsMK_Achsabstaende_sy[i].Startpunkt,
                                               PointsMK_Achsabstaende_sy[i].Endpunkt,
                                               mask.Mittelpunkt,
                                               Colors.Blue,
                                               PointsMK_Achsabstaende_sy[i].BindingName,
                                               "{0:0.#}",
                                               "");
                    //bind Inhalt
                    Binding myBindingInhalt = new Binding("Achsabstaende_sy[" + (i + 1) + "]");
                    // Same i + 1 indexing as the x row, here into Achsabstaende_sy; entry 0 is
                    // left to labels whose names carry the digit 0.
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = new Binding("Achsabstaende_syTT[" + (i + 1) + "]");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                    Children.Add(tf);
                }
            }
            //x-Dir OUT Rand
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                ObservableCollection<Backend.MasskettenData> PointsMK_XDir = new ObservableCollection<Backend.MasskettenData>();
                // Same flags as the blue x section above except the third, which is true here.
                PointsMK_XDir = MasskettenStatics.getPointsMK(false, true, true, true, false, false, false, false);

                for (int i = 0; i < PointsMK_XDir.Count; i++)
                {
                    Masskette mask = new Masskette(PointsMK_XDir[i].Startpunkt, 
                                                   PointsMK_XDir[i].Endpunkt,
                                                   Colors.Blue, 
                                                   "x", 
                                                   40, 
                                                   "unbenannt");
                    Children.Add(mask);
                    Textfeld tf = new Textfeld(PointsMK_XDir[i].Startpunkt, PointsMK_XDir[i].Endpunkt,
                                               mask.Mittelpunkt, Colors.Blue, 
                                               PointsMK_XDir[i].BindingName, 
                                               "{0:0.#}", 
                                               "");
                    //bind Inhalt
                    Binding myBindingInhalt = new Binding(PointsMK_XDir[i].BindingName);
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = new Binding(PointsMK_XDir[i].BindingName + "TT");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                    Children.Add(tf);
                }
            }

            //z-Dir OUT Rand
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                ObservableCollection<Backend.MasskettenData> PointsMK_ZDir = new ObservableCollection<Backend.MasskettenData>();
                // Same flags as the blue z section above except the third, which is true here.
                PointsMK_ZDir = MasskettenStatics.getPointsMK(false, true, true, false, true, false, false, false);

                for (int i = 0; i < PointsMK_ZDir.Count; i++)
                {
                    // Offset -40, or -80 for plate Id 60000, as in the z anchor row.
                    double zOffset = -40;
                    if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000) //ROD => Masskette weiter unten
                    {
                        zOffset = -80;
                    }
                    Masskette mask = new Masskette(PointsMK_ZDir[i].Startpunkt,
                                                   PointsMK_ZDir[i].Endpunkt,
                                                   Colors.Blue,
                                                   "z",
                                                   zOffset,
                                                   "unbenannt");
                    Children.Add(mask);
                    Textfeld tf = new Textfeld(PointsMK_ZDir[i].Startpunkt,
                                               PointsMK_ZDir[i].Endpunkt,
                                               mask.Mittelpunkt,
                                               Colors.Blue,
                                               PointsMK_ZDir[i].BindingName,
                                               "{0:0.#}", 
                                               "");
                    //bind Inhalt
                    Binding myBindingInhalt = new Binding(PointsMK_ZDir[i].BindingName);
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = new Binding(PointsMK_ZDir[i].BindingName + "TT");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                    Children.Add(tf);
                }
            }

            //yz-Dir IN
            if (MainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                ObservableCollection<Backend.MasskettenData> PointsMK_YZDir = new ObservableCollection<Backend.MasskettenData>();
                // Last section, so its chains and labels come last in Children.
                PointsMK_YZDir = MasskettenStatics.getPointsMK(false, true, false, false, false, true, false, false);

                for (int i = 0; i < PointsMK_YZDir.Count; i++)
                {
                    Masskette mask03 = new Masskette(PointsMK_YZDir[i].Startpunkt, 
                                                     PointsMK_YZDir[i].Endpunkt, 
                                                     Colors.Blue,
                                                     "yz",
                                                     40,
                                                     "unbenannt");
                    Children.Add(mask03);
                    Textfeld tf = new Textfeld(PointsMK_YZDir[i].Startpunkt, 
                                               PointsMK_YZDir[i].Endpunkt, 
                                               mask03.Mittelpunkt, 
                                               Colors.Blue, 
                                               PointsMK_YZDir[i].BindingName, 
                                               "{0:0.#}", 
                                               ""); 
                    //bind Inhalt
                    Binding myBindingInhalt = new Binding(PointsMK_YZDir[i].BindingName);
                    myBindingInhalt.Source = this;
                    myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingInhalt.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(tf, Textfeld.InhaltProperty, myBindingInhalt);
                    //bind ToolTip
                    Binding myBindingToolTip = new Binding(PointsMK_YZDir[i].BindingName + "TT");
                    myBindingToolTip.Source = MainWindow.mainViewModel;
                    myBindingToolTip.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingToolTip.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(tf, Textfeld.ToolTipTextProperty, myBindingToolTip);
                    Children.Add(tf);
                }
            }
        }
        /// <summary>
        /// Ändert die Farbe des Textfeldes mit dem angegebenen Namen
        /// </summary>
        /// <param name="name">Name des Textfeldes mit der neuen Farbe</param>
        /// <param name="neueFarbe">die neue Farbe</param>
        public void aendereFarbe(string name, Color neueFarbe)
        {
            // Visits every child; Masskette children are skipped, and each Textfeld decides in
            // setFarbe whether the name applies to it. If no label matches, nothing changes. Any
            // colour set here lasts only until the next zeichneMasskette recreates the labels.
            foreach (var visual3d in Children)
            {
                if (visual3d is Textfeld textfeld)
                {
                    textfeld.setFarbe(name, neueFarbe);
                }
            }
        }

        /// <summary>
        /// Hilfsmethoden allgemein (auch Masterm)
        /// </summary>
        private static bool dEquals(object d1, object d2)
        {
            // Doubles count as equal when they lie within 1e-36 of each other, which for ordinary
            // magnitudes means exact equality; e.g. 100 and 100.0001 differ.
            if (d1 is double && d2 is double)
            {
                var dd1 = (double)d1;
                var dd2 = (double)d2;
                if (dd1 <= dd2 + 1e-36 && dd1 >= dd2 - 1e-36)
                {
                    return true;
                }
            }

            // Bools compare by value. Mixed types, nulls or any other type fall through to false,
            // which OnNeuZeichnenChanged treats as a change.
            if (d1 is bool && d2 is bool && (bool)d1 == (bool)d2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Input: 
        /// - <param name="circleDurchmesser">circleDurchmesser</param>
        /// - <param name="sectorAnzahl">sectorAnzahl</param>
        /// - <param name="winkel">winkel in Grad</param>
        private static List<Backend.Point2D> createAnchorCircle(double circleDurchmesser, double sectorAnzahl, double winkel)
        {
            var anchorzirclePoints = new List<Backend.Point2D>();
            double newX, newY;
            // For 32 sectors the step is 360 / 32 = 11.25°. sectorAnzahl is a double, so the loop
            // runs for each integer i below it, and zero sectors gives an empty list.
            double radius = (circleDurchmesser / 2d);
            double winkelBetweenSectors = 360 / sectorAnzahl;
            for (int i = 0; i < sectorAnzahl; i++)
            {
                // Cosine goes to Y and sine to X, and 90° is subtracted, so with winkel 0 the
                // first point lies at X = -radius, Y = 0. At i = 8 (0°) it is X = 0, Y = radius.
                // winkel rotates the whole set in degrees, converted to radians by π/180.
                newY = radius * Math.Cos((System.Math.PI / 180) * (winkelBetweenSectors * i - 90 + winkel));
                newX = radius * Math.Sin((System.Math.PI / 180) * (winkelBetweenSectors * i - 90 + winkel));
                anchorzirclePoints.Add(new Backend.Point2D(newX, newY));
            }
            return anchorzirclePoints;
        }
    }
}
