/*
 * Draws the 3D load picture for an anchor plate: green coordinate axes, force and moment arrows
 * for Nzd, Vxd, Vyd, Mxd, Myd and Mzd, their value labels, and dimension chains for the load
 * eccentricity. zeichneBauteil rebuilds the whole picture by clearing Children and reading its
 * inputs mostly from the shared MainWindow.mainViewModel, plus this element's ExzentricXText and
 * ExzentricYText. It runs from the constructor and on every change of NeuZeichnen unless the view
 * model's ZeichenPause is set. Labels are bound two-way to this element's numeric dependency
 * properties, so their text follows those values without a redraw. empfangeKindBenachrichtigung
 * negates the label value that follows a double-clicked arrow, and SchichthoeheAendern shifts the
 * whole group along Y independently of the drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using AnchorDesign.Backend;

namespace AnchorDesign.View
{
    /// <summary>
    /// Every drawn part is a child visual in Children. zeichneBauteil always adds an arrow first
    /// and its label right after it, and empfangeKindBenachrichtigung relies on that order to pair
    /// an arrow with its text.
    /// </summary>
    public class Lastpfeile : ModelVisual3D
    {
        /// <summary>
        /// Only the event name "doppelClick" is acted on; any other name returns without touching
        /// e. The sender is matched by both type and serialID, so a Kraftpfeil never matches a
        /// Momentenpfeil that has the same serialID.
        /// </summary>
        public void empfangeKindBenachrichtigung(Object sender, string eventName, MouseButtonEventArgs e)
        {
            if (eventName.Equals("doppelClick"))
            {
                // The click is marked handled before the search starts, so it is consumed even
                // when no matching arrow or nonzero label is found.
                e.Handled = true;

                // Set when the current arrow child matches the sender. It stays set across any
                // following children until a Textfeld is reached, which pairs the clicked arrow
                // with the first text field placed after it.
                bool Pfeiltreffer = false;
                for (int i = 0; i < Children.Count(); i++)
                {
                    // The type tests on both the child and the sender keep the casts from
                    // throwing. A mismatch leaves the flag as it was, and a later non-matching
                    // arrow does not clear it.
                    if (Children[i] is Momentenpfeil)
                    {
                        if (sender is Momentenpfeil && (((Momentenpfeil)sender).serialID == ((Momentenpfeil)Children[i]).serialID))
                        {
                            Pfeiltreffer = true;
                        }
                    }
                    else if (Children[i] is Kraftpfeil)
                    {
                        if (sender is Kraftpfeil && (((Kraftpfeil)sender).serialID == ((Kraftpfeil)Children[i]).serialID))
                        {
                            Pfeiltreffer = true;
                        }
                    }

                    // Properties are found by name through reflection, so any Textfeld-derived
                    // type that exposes Inhalt, Inhalt2 or both is handled without casting to that
                    // type.
                    if (Children[i] is Textfeld && Pfeiltreffer)
                    {
                        PropertyInfo[] properties = Children[i].GetType().GetProperties();
                        foreach (PropertyInfo pi in properties)
                        {
                            if (pi.Name.Equals("Inhalt") || pi.Name.Equals("Inhalt2"))
                            {
                                // The cast requires these properties to hold a double; a property
                                // of any other type throws here.
                                double value = (double)pi.GetValue(Children[i]);
                                // Values within plus or minus 1e-25 count as zero and are skipped.
                                // The first value outside that band is negated and written back,
                                // and the method returns at once. With Inhalt = -3 and Inhalt2 =
                                // 5, only whichever of the two GetProperties yields first is
                                // flipped.
                                if (!(value >= -0.0000000000000000000000001 && value <= 0.0000000000000000000000001))
                                {
                                    value *= -1;
                                    pi.SetValue(Children[i], value);
                                    return;
                                }
                            }
                        }
                        // Reached only when every matching property was zero. Clearing the flag
                        // lets the scan continue without treating later text fields as belonging
                        // to the clicked arrow.
                        Pfeiltreffer = false;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Acts as a redraw trigger; the change callback never reads the value. WPF calls the
        /// callback only when the value actually differs, so a caller must set the opposite of the
        /// current value to force a rebuild.
        /// </summary>
        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// The default is true. The callback is part of the metadata, so a change made by a
        /// binding, a style or code triggers it alike.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty =
            DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Lastpfeile),
            new PropertyMetadata(true, OnNeuZeichnenChanged));

        /// <summary>
        /// Redraws first and then reapplies the Y shift. While ZeichenPause is set, the change is
        /// dropped rather than deferred: nothing records it, so the picture stays as it was until a
        /// later change arrives after the pause.
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (!MainWindow.mainViewModel.ZeichenPause)
            {
                ((Lastpfeile)d).zeichneBauteil();
                ((Lastpfeile)d).SchichthoeheAendern();
            }
        }

        /// <summary>
        /// Value shown on the Nzd label in single-value mode. None of the numeric properties below
        /// has a change callback, so setting them updates the bound labels but never redraws the
        /// picture or turns an arrow.
        /// </summary>
        public static readonly DependencyProperty NzdTextProperty =
            DependencyProperty.Register("NzdText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double NzdText
        {
            get { return (double)GetValue(NzdTextProperty); }
            set { SetValue(NzdTextProperty, value); }
        }

        /// <summary>
        /// Shear value for the Vxd label; the same binding rules as for NzdText apply.
        /// </summary>
        public static readonly DependencyProperty VxdTextProperty =
            DependencyProperty.Register("VxdText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double VxdText
        {
            get { return (double)GetValue(VxdTextProperty); }
            set { SetValue(VxdTextProperty, value); }
        }

        public static readonly DependencyProperty VydTextProperty =
            DependencyProperty.Register("VydText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double VydText
        {
            get { return (double)GetValue(VydTextProperty); }
            set { SetValue(VydTextProperty, value); }
        }

        /// <summary>
        /// Moment value for the Mzd label. Its arrow and label are drawn in single-value mode only
        /// when the design method Id is not 2.
        /// </summary>
        public static readonly DependencyProperty MzdTextProperty =
            DependencyProperty.Register("MzdText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MzdText
        {
            get { return (double)GetValue(MzdTextProperty); }
            set { SetValue(MzdTextProperty, value); }
        }

        public static readonly DependencyProperty MxdTextProperty =
            DependencyProperty.Register("MxdText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MxdText
        {
            get { return (double)GetValue(MxdTextProperty); }
            set { SetValue(MxdTextProperty, value); }
        }

        public static readonly DependencyProperty MydTextProperty =
            DependencyProperty.Register("MydText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MydText
        {
            get { return (double)GetValue(MydTextProperty); }
            set { SetValue(MydTextProperty, value); }
        }

        /// <summary>
        /// The Min and Max pairs feed the two halves of a TextfeldPlus label in the min/max branch
        /// of zeichneBauteil. Min binds to Inhalt and Max to Inhalt2.
        /// </summary>
        public static readonly DependencyProperty NzdMinTextProperty =
            DependencyProperty.Register("NzdMinText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double NzdMinText
        {
            get { return (double)GetValue(NzdMinTextProperty); }
            set { SetValue(NzdMinTextProperty, value); }
        }

        public static readonly DependencyProperty VxdMinTextProperty =
            DependencyProperty.Register("VxdMinText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double VxdMinText
        {
            get { return (double)GetValue(VxdMinTextProperty); }
            set { SetValue(VxdMinTextProperty, value); }
        }

        public static readonly DependencyProperty VydMinTextProperty =
            DependencyProperty.Register("VydMinText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double VydMinText
        {
            get { return (double)GetValue(VydMinTextProperty); }
            set { SetValue(VydMinTextProperty, value); }
        }

        public static readonly DependencyProperty MzdMinTextProperty =
            DependencyProperty.Register("MzdMinText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MzdMinText
        {
            get { return (double)GetValue(MzdMinTextProperty); }
            set { SetValue(MzdMinTextProperty, value); }
        }

        public static readonly DependencyProperty MxdMinTextProperty =
            DependencyProperty.Register("MxdMinText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MxdMinText
        {
            get { return (double)GetValue(MxdMinTextProperty); }
            set { SetValue(MxdMinTextProperty, value); }
        }

        public static readonly DependencyProperty MydMinTextProperty =
            DependencyProperty.Register("MydMinText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MydMinText
        {
            get { return (double)GetValue(MydMinTextProperty); }
            set { SetValue(MydMinTextProperty, value); }
        }
        /// <summary>
        /// Upper bound for Nzd. It is shown through Inhalt2 of the min/max label, next to
        /// NzdMinText.
        /// </summary>
        public static readonly DependencyProperty NzdMaxTextProperty =
            DependencyProperty.Register("NzdMaxText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double NzdMaxText
        {
            get { return (double)GetValue(NzdMaxTextProperty); }
            set { SetValue(NzdMaxTextProperty, value); }
        }

        public static readonly DependencyProperty VxdMaxTextProperty =
            DependencyProperty.Register("VxdMaxText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double VxdMaxText
        {
            get { return (double)GetValue(VxdMaxTextProperty); }
            set { SetValue(VxdMaxTextProperty, value); }
        }

        public static readonly DependencyProperty VydMaxTextProperty =
            DependencyProperty.Register("VydMaxText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double VydMaxText
        {
            get { return (double)GetValue(VydMaxTextProperty); }
            set { SetValue(VydMaxTextProperty, value); }
        }

        public static readonly DependencyProperty MzdMaxTextProperty =
            DependencyProperty.Register("MzdMaxText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MzdMaxText
        {
            get { return (double)GetValue(MzdMaxTextProperty); }
            set { SetValue(MzdMaxTextProperty, value); }
        }

        public static readonly DependencyProperty MxdMaxTextProperty =
            DependencyProperty.Register("MxdMaxText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MxdMaxText
        {
            get { return (double)GetValue(MxdMaxTextProperty); }
            set { SetValue(MxdMaxTextProperty, value); }
        }

        public static readonly DependencyProperty MydMaxTextProperty =
            DependencyProperty.Register("MydMaxText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double MydMaxText
        {
            get { return (double)GetValue(MydMaxTextProperty); }
            set { SetValue(MydMaxTextProperty, value); }
        }
        /// <summary>
        /// Offset of the load point along x. zeichneBauteil moves the axes, arrows and labels by
        /// this amount and subtracts it from the concrete edge distance. A dimension chain is drawn
        /// for it only when it is exactly nonzero. Changing it does not redraw the picture by
        /// itself.
        /// </summary>
        public static readonly DependencyProperty ExzentricXTextProperty =
            DependencyProperty.Register("ExzentricXText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double ExzentricXText
        {
            get { return (double)GetValue(ExzentricXTextProperty); }
            set { SetValue(ExzentricXTextProperty, value); }
        }

        /// <summary>
        /// Offset along y. The drawing maps design y to negative Z, so a positive value moves the
        /// load point toward -Z.
        /// </summary>
        public static readonly DependencyProperty ExzentricYTextProperty =
            DependencyProperty.Register("ExzentricYText", typeof(double), typeof(Lastpfeile),
            new PropertyMetadata((double)0));

        public double ExzentricYText
        {
            get { return (double)GetValue(ExzentricYTextProperty); }
            set { SetValue(ExzentricYTextProperty, value); }
        }

        /// <summary>
        /// These fields are static, so all Lastpfeile instances share one pair of lights and each
        /// call to setSzene replaces them.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;

        /// <summary>
        /// Replaces Transform with a new group that holds only a Y translation: AbstandEText when
        /// AbstandETextEnabled is set, otherwise 0. Any earlier transform is discarded rather than
        /// combined. The constructor does not call this method, so a new instance stays unshifted
        /// until NeuZeichnen first changes outside a pause.
        /// </summary>
        public void SchichthoeheAendern()
        {
            if (MainWindow.mainViewModel.AbstandETextEnabled)
            {
                Transform3DGroup myTransform3DGroup = new Transform3DGroup();
                TranslateTransform3D translation = new TranslateTransform3D();
                translation.OffsetY = MainWindow.mainViewModel.InputViewModel.AbstandEText;
                myTransform3DGroup.Children.Add(translation);
                Transform = myTransform3DGroup;
            }
            else
            {
                Transform3DGroup myTransform3DGroup = new Transform3DGroup();
                TranslateTransform3D translation = new TranslateTransform3D();
                translation.OffsetY = 0;
                myTransform3DGroup.Children.Add(translation);
                Transform = myTransform3DGroup;
            }
        }

        //Konstruktor
        public Lastpfeile()
        {
            // The constructor stops here, before anything reads MainWindow.mainViewModel, so
            // Content and Children stay empty at design time.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Content is an empty group; all visible geometry lives in the child visuals that
            // zeichneBauteil adds.
            Content = setSzene();
            zeichneBauteil();
        }

        /// <summary>
        /// Returns an empty Model3DGroup. As a side effect, it recreates the two static lights with
        /// fixed colours and directions; the lights are not put into the returned group.
        /// </summary>
        private Model3DGroup setSzene()
        {
            Model3DGroup myModel3DGroup = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);
            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);
            return myModel3DGroup;
        }

        private static Random zufall = new Random();

        /// <summary>
        /// Rebuilds Children from scratch on every call. The drawing maps design x to 3D X, design
        /// y to -Z and the vertical to Y. Labels bound to this element are created anew each time,
        /// so the old labels and their bindings go away with Clear.
        /// </summary>
        private void zeichneBauteil()
        {
            // Returning before Clear leaves the previous picture in place when no action set is
            // selected.
            if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen == null)
            {
                return;
            }

            // DimX is used only as the Y coordinate of the plane on which the axes and most arrows
            // sit.
            Double DimX = MainWindow.mainViewModel.InputViewModel.DimtText;
            Double ExzentricX = ExzentricXText;
            Double ExzentricY = ExzentricYText;

            // These are local copies: the plate-corner and eccentricity adjustments below change
            // them without writing anything back to the view model.
            Double BetonrandXpos = MainWindow.mainViewModel.BetonrandXpos;
            Double BetonrandYpos = MainWindow.mainViewModel.BetonrandYpos;

            // From here on, whatever the branch taken, the old children are gone. With
            // AnsLastenChecked off, the picture stays empty.
            Children.Clear();
            // Plate Id 30000 puts the plane at Y = 0. Other positive Ids widen the edge distances
            // to cover the plate corners. Ids of zero or below keep the view model's edge values.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 30000)
            {
                DimX = 0;
            }
            else if (MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id > 0)
            { //wenn Platte nicht benutzerdefiniert ist, Länge Platte aus Anker ermitteln

                // Example: corners with X from -100 to 150 and Y from -80 to 80, with edges of 120
                // and 60. BetonrandXpos becomes max(150, 120) = 150, and BetonrandYpos becomes
                // max(|-80|, 60) = 80, taken from the smallest Y.
                List<Point2D> plattenEckpunkte = MainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;
                BetonrandXpos = Math.Max(plattenEckpunkte.OrderBy(t => t.X).Last().X, BetonrandXpos);
                BetonrandYpos = Math.Max(Math.Abs(plattenEckpunkte.OrderBy(t => t.Y).First().Y), BetonrandYpos);
            }

            // From here on, edges are measured from the shifted load point. With BetonrandXpos 150
            // and ExzentricX 40, the Vxd arrow lands at 110 + 230 + 40 = 380, the same X as with
            // no eccentricity. Edge-relative items stay put while the axes move.
            BetonrandXpos = BetonrandXpos - ExzentricX;
            BetonrandYpos = BetonrandYpos - ExzentricY;

            // All drawing depends on this flag.
            if (MainWindow.mainViewModel.AnsLastenChecked)
            {
                List<Point3D> DIMxAchse = new List<Point3D> { };

                // One point every 10 units, reaching 200 past the edge and rounded up.
                // BetonrandXpos 110 gives ceil(31) = 31 points, from X = ExzentricX to ExzentricX
                // + 300. An edge below -200 gives a count of zero or less, and the loop adds no
                // points.
                int maxLength = (int)Math.Ceiling((BetonrandXpos + 200) / 10);

                for (int i = 0; i < (maxLength); i++)
                {
                    DIMxAchse.Add(new Point3D(i * 10 + ExzentricX, DimX, (0 - ExzentricY)));
                }
                Linie3D xAchse = new Linie3D(ref DIMxAchse, 1, System.Windows.Media.Colors.Green, 1, null, "xz", false);
                Children.Add(xAchse);

                // The label sits two steps before the end of the axis and 15 units toward -Z; with
                // 31 points that is X = ExzentricX + 290.
                Textfeld xAchseText = new Textfeld("x", new Point3D((maxLength - 2) * 10 + ExzentricX, DimX, ((0 - 15) - ExzentricY)), System.Windows.Media.Colors.Green, "unbenannt", 15, 20);
                Children.Add(xAchseText);

                List<Point3D> DIMyAchse = new List<Point3D> { };

                // The y axis follows the same rule but runs toward -Z. BetonrandYpos 80 gives
                // ceil(28) = 28 points, ending at Z = -270 - ExzentricY.
                int maxLength2 = (int)Math.Ceiling((BetonrandYpos + 200) / 10);

                for (int i = 0; i < (maxLength2); i++)
                {
                    DIMyAchse.Add(new Point3D((0 + ExzentricX), DimX, (i * (-10) - ExzentricY)));
                }
                Linie3D yAchse = new Linie3D(ref DIMyAchse, 1, System.Windows.Media.Colors.Green, 1, null, "xz", false);
                Children.Add(yAchse);

                // The label is 15 units to the side in X and two steps short of the end; with 28
                // points that is Z = -260 - ExzentricY.
                Textfeld yAchseText = new Textfeld("y", new Point3D((0 + 15 + ExzentricX), DimX, ((maxLength2 - 2) * (-10) - ExzentricY)), System.Windows.Media.Colors.Green, "unbenannt", 15, 20);
                Children.Add(yAchseText);

                List<Point3D> DIMzAchse = new List<Point3D> { };
                // The vertical axis has a fixed length of 20 points, from DimX to DimX + 190,
                // whatever the concrete size; its label sits at DimX + 180.
                for (int i = 0; i < (20); i++)
                {
                    DIMzAchse.Add(new Point3D((0 + ExzentricX), (DimX + i * 10), (0 - ExzentricY)));
                }
                Linie3D zAchse = new Linie3D(ref DIMzAchse, 1, System.Windows.Media.Colors.Green, 1, "", "yz", false);
                Children.Add(zAchse);

                Textfeld zAchseText = new Textfeld("z", new Point3D((0 + 15 + ExzentricX), (DimX + 180), (0 - ExzentricY)), System.Windows.Media.Colors.Green, "unbenannt", 15, 20);
                Children.Add(zAchseText);
                // Exact comparison with zero, so any nonzero eccentricity, however small, gets a
                // dimension chain and a label.
                if (!ExzentricXText.Equals(0))
                {
                    // The chain runs along X from 0 to ExzentricX, 150 beyond the shifted y edge.
                    // Its bound label sits halfway along and 20 units nearer the plate.
                    Masskette abstandExzentricX = new Masskette(new Point3D(0, DimX, -1 * BetonrandYpos - 150 - ExzentricY), new Point3D(0 + ExzentricX, DimX, -1 * BetonrandYpos - 150 - ExzentricY), System.Windows.Media.Colors.Green, "x", 0, "unbenannt");
                    Children.Add(abstandExzentricX);
                    Textfeld abstandExzentricXtext = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + ExzentricX / 2, DimX, (-1 * BetonrandYpos - 130 - ExzentricY)), System.Windows.Media.Colors.Green, "ExzentricXText", "{0:0.#}", "");
                    // Two-way binding with a PropertyChanged trigger, so a value written to the
                    // label's Inhalt goes straight into ExzentricXText. That write alone does not
                    // redraw the picture.
                    Binding bindingAbstandExzentricX = new Binding("ExzentricXText");
                    bindingAbstandExzentricX.Source = this;
                    bindingAbstandExzentricX.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    bindingAbstandExzentricX.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(abstandExzentricXtext, Textfeld.InhaltProperty, bindingAbstandExzentricX);
                    Children.Add(abstandExzentricXtext);
                }
                if (!ExzentricYText.Equals(0))
                {
                    // The chain runs along Z from 0 to -ExzentricY, 150 beyond the shifted x edge.
                    // Its label sits at half the depth and 20 units closer in X.
                    Masskette abstandExzentricY = new Masskette(new Point3D(BetonrandXpos + 150 + ExzentricX, DimX, 0), new Point3D(BetonrandXpos + 150 + ExzentricX, DimX, (0 - ExzentricY)), System.Windows.Media.Colors.Green, "z", 0, "unbenannt");
                    Children.Add(abstandExzentricY);
                    Textfeld abstandExzentricYtext = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(BetonrandXpos + 130 + ExzentricX, DimX, ((0 - ExzentricY / 2))), System.Windows.Media.Colors.Green, "ExzentricYText", "{0:0.#}", "");
                    Binding bindingAbstandExzentricY = new Binding("ExzentricYText");
                    bindingAbstandExzentricY.Source = this;
                    bindingAbstandExzentricY.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    bindingAbstandExzentricY.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(abstandExzentricYtext, Textfeld.InhaltProperty, bindingAbstandExzentricY);
                    Children.Add(abstandExzentricYtext);
                }

                // The min/max display is used when not printing and the selected action has Id 3,
                // or whenever DrucktDynamic is set. It draws CornflowerBlue arrows in fixed
                // directions and labels each load with a min/max pair. Otherwise each load is
                // drawn green with a single value, and its arrow turns according to the load's
                // sign.
                if ((MainWindow.mainViewModel.DruckvorgangAktiv == false && MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkung.Id == 3) || MainWindow.mainViewModel.DrucktDynamic)
                {
                    // In this branch arrows never turn with a sign, because a pair of values has
                    // no single sign.
                    double winkel = 0;
                    // The Nzd arrow stands at the fixed height 230 rather than relative to DimX.
                    // The same holds for its labels at 225.
                    Kraftpfeil NZd = new Kraftpfeil(new Vector3D(0, 0, -1), winkel, new Point3D(0 + ExzentricX, 230, (0 - ExzentricY)), System.Windows.Media.Colors.CornflowerBlue, true, "NzdText");
                    Children.Add(NZd);
                    // Overview-print labels pass the load name as the format and get no binding,
                    // so they are not tied to NzdText.
                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Nzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(50 + ExzentricX, 225, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "NzdText", ("Nzd"), "");
                        Children.Add(Nzd);
                    }
                    else
                    {
                        // The composite format's {0:0.##} part has no effect on string arguments,
                        // so the preformatted values go in unchanged: min -3.456 and max 2 become
                        // "-3.46 kN/+2 kN". This string only sizes the box and is built from the
                        // view model's values. The label itself shows this element's NzdMinText
                        // and NzdMaxText through the bindings below.
                        string text = "{0:0.##} kN/{1:0.##} kN";
                        string min = String.Format(text, MainWindow.mainViewModel.NzdMinText.ToString("+0.##;-0.##;0"), MainWindow.mainViewModel.NzdMaxText.ToString("+0.##;-0.##;0"));
                        Size groesse = groesseBerechnen(min);
                        // Each half of the label uses the pattern "+0.##;-0.##;0": positives get a
                        // plus sign, negatives a minus sign, and zero shows as a plain 0.
                        TextfeldPlus NzdMinMax = new TextfeldPlus(new Point3D(75 + ExzentricX, 225, (0 - ExzentricY)), groesse, System.Windows.Media.Colors.Black, "NzdMinText", "NzdMaxText", ("{0:+0.##;-0.##;0} kN"), "");

                        // Both halves bind two-way to this element: Min to Inhalt and Max to
                        // Inhalt2 of the same label.
                        Binding bindingNzdText = new Binding("NzdMinText");
                        bindingNzdText.Source = this;
                        bindingNzdText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingNzdText.Mode = BindingMode.TwoWay;

                        Binding bindingText2Nzd = new Binding("NzdMaxText");
                        bindingText2Nzd.Source = this;
                        bindingText2Nzd.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingText2Nzd.Mode = BindingMode.TwoWay;

                        BindingOperations.SetBinding(NzdMinMax, TextfeldPlus.InhaltProperty, bindingNzdText);
                        BindingOperations.SetBinding(NzdMinMax, TextfeldPlus.Inhalt2Property, bindingText2Nzd);
                        Children.Add(NzdMinMax);
                    }


                    // The Vxd arrow sits 230 beyond the x edge on the drawing plane, at a fixed
                    // angle of 90 in this branch.
                    Kraftpfeil VXd = new Kraftpfeil(new Vector3D(0, 0, -1), 90, new Point3D(BetonrandXpos + 230 + ExzentricX, DimX, (0 - ExzentricY)), System.Windows.Media.Colors.CornflowerBlue, true, "VxdText");
                    Children.Add(VXd);
                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Vxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(BetonrandXpos + 225 + ExzentricX, DimX, 25 - ExzentricY), System.Windows.Media.Colors.Black, "VxdText", ("Vxd"), "");
                        Children.Add(Vxd);
                    }
                    else
                    {
                        string text2 = "{0:0.##} kN/{1:0.##} kN";
                        string text3 = String.Format(text2, MainWindow.mainViewModel.VxdMinText.ToString("+0.##;-0.##;0"), MainWindow.mainViewModel.VxdMaxText.ToString("+0.##;-0.##;0"));
                        Size groesse = groesseBerechnen(text3);
                        // The min/max box sits 20 units below the plane, whereas the overview
                        // label stays at the plane's height; both are offset 25 toward +Z.
                        TextfeldPlus VxdMinMax = new TextfeldPlus(new Point3D(BetonrandXpos + 225 + ExzentricX, (DimX) - 20, 25 - ExzentricY), groesse, System.Windows.Media.Colors.Black, "VxdMinText", "VxdMaxText", ("{0:+0.##;-0.##;0} kN"), "");


                        Binding bindingVxdText = new Binding("VxdMinText");
                        bindingVxdText.Source = this;
                        bindingVxdText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingVxdText.Mode = BindingMode.TwoWay;

                        Binding bindingVxdText2 = new Binding("VxdMaxText");
                        bindingVxdText2.Source = this;
                        bindingVxdText2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingVxdText2.Mode = BindingMode.TwoWay;

                        BindingOperations.SetBinding(VxdMinMax, TextfeldPlus.InhaltProperty, bindingVxdText);
                        BindingOperations.SetBinding(VxdMinMax, TextfeldPlus.Inhalt2Property, bindingVxdText2);

                        Children.Add(VxdMinMax);
                    }


                    // The Vyd arrow points along -X and sits 230 beyond the y edge, toward -Z.
                    Kraftpfeil VYd = new Kraftpfeil(new Vector3D(-1, 0, 0), 90, new Point3D(0 + ExzentricX, DimX, (-1 * BetonrandYpos - 230 - ExzentricY)), System.Windows.Media.Colors.CornflowerBlue, true, "VydText");
                    Children.Add(VYd);
                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Vyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(25 + ExzentricX, DimX, (-1 * BetonrandYpos - 225 - ExzentricY)), System.Windows.Media.Colors.Black, "VydText", ("Vyd"), "");
                        Children.Add(Vyd);
                    }
                    else
                    {
                        string text4 = "{0:0.##} kN/{1:0.##} kN";
                        string text5 = String.Format(text4, MainWindow.mainViewModel.VydMinText.ToString("+0.##;-0.##;0"), MainWindow.mainViewModel.VydMaxText.ToString("+0.##;-0.##;0"));
                        Size groesse = groesseBerechnen(text5);
                        // The box is shifted 60 in X from the load point so that it sits beside
                        // the Vyd arrow, 10 units nearer the plate than the arrow.
                        TextfeldPlus VydMinMax = new TextfeldPlus(new Point3D(60 + ExzentricX, DimX, (-1 * BetonrandYpos - 220 - ExzentricY)), groesse, System.Windows.Media.Colors.Black, "VydMinText", "VydMaxText", ("{0:+0.##;-0.##;0} kN"), "");

                        Binding bindingVydText = new Binding("VydMinText");
                        bindingVydText.Source = this;
                        bindingVydText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingVydText.Mode = BindingMode.TwoWay;

                        Binding bindingVydText2 = new Binding("VydMaxText");
                        bindingVydText2.Source = this;
                        bindingVydText2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingVydText2.Mode = BindingMode.TwoWay;

                        BindingOperations.SetBinding(VydMinMax, TextfeldPlus.InhaltProperty, bindingVydText);
                        BindingOperations.SetBinding(VydMinMax, TextfeldPlus.Inhalt2Property, bindingVydText2);

                        Children.Add(VydMinMax);
                    }


                    // In this branch, all three moment arrows are drawn whatever
                    // SelectedBemessungsverfahren is. The Mxd arrow sits 300 beyond the x edge,
                    // further out than the Vxd arrow at 230. Moment arrows take their position as
                    // a Vector3D.
                    Momentenpfeil MXd = new Momentenpfeil(new Vector3D(0, -1, 0), 90, new Vector3D(BetonrandXpos + 300 + ExzentricX, DimX, (0 - ExzentricY)), System.Windows.Media.Colors.CornflowerBlue, true, "MxdText");
                    Children.Add(MXd);
                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Mxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(BetonrandXpos + 300 + ExzentricX, DimX + 40, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "MxdText", ("Mxd"), "");
                        Children.Add(Mxd);
                    }
                    else
                    {
                        string text6 = "{0:0.##} kNm/{1:0.##} kNm";
                        string text7 = String.Format(text6, MainWindow.mainViewModel.MxdMinText.ToString("+0.##;-0.##;0"), MainWindow.mainViewModel.MxdMaxText.ToString("+0.##;-0.##;0"));
                        Size groesse = groesseBerechnen(text7);
                        TextfeldPlus MxdMinMax = new TextfeldPlus(new Point3D(BetonrandXpos + 300 + ExzentricX, DimX + 40, (0 - ExzentricY)), groesse, System.Windows.Media.Colors.Black, "MxdMinText", "MxdMaxText", ("{0:+0.##;-0.##;0} kNm"), "");

                        Binding bindingMxdText = new Binding("MxdMinText");
                        bindingMxdText.Source = this;
                        bindingMxdText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingMxdText.Mode = BindingMode.TwoWay;

                        Binding bindingMxdText2 = new Binding("MxdMaxText");
                        bindingMxdText2.Source = this;
                        bindingMxdText2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingMxdText2.Mode = BindingMode.TwoWay;

                        BindingOperations.SetBinding(MxdMinMax, TextfeldPlus.InhaltProperty, bindingMxdText);
                        BindingOperations.SetBinding(MxdMinMax, TextfeldPlus.Inhalt2Property, bindingMxdText2);

                        Children.Add(MxdMinMax);
                    }


                    // The Myd arrow sits 300 beyond the y edge, toward -Z, with its label 40 above
                    // the plane.
                    Momentenpfeil MYd = new Momentenpfeil(new Vector3D(0, 1, 0), 0, new Vector3D(0 + ExzentricX, DimX, (-1 * BetonrandYpos - 300 - ExzentricY)), System.Windows.Media.Colors.CornflowerBlue, true, "MydText");
                    Children.Add(MYd);
                    // Raises the shared MaxPunktBildRechts to at least ExzentricX. It is never
                    // lowered here, so a larger value from an earlier draw or another caller stays
                    // in effect.
                    MainWindow.mainViewModel.MaxPunktBildRechts = Math.Max(ExzentricX, MainWindow.mainViewModel.MaxPunktBildRechts);
                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Myd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + ExzentricX, DimX + 40, (-1 * BetonrandYpos - 300 - ExzentricY)), System.Windows.Media.Colors.Black, "MydText", ("Myd"), "");
                        Children.Add(Myd);
                    }
                    else
                    {
                        string text8 = "{0:0.##} kNm/{1:0.##} kNm";
                        string text9 = String.Format(text8, MainWindow.mainViewModel.MydMinText.ToString("+0.##;-0.##;0"), MainWindow.mainViewModel.MydMaxText.ToString("+0.##;-0.##;0"));
                        Size groesse = groesseBerechnen(text9);
                        TextfeldPlus MydMinMax = new TextfeldPlus(new Point3D(0 + ExzentricX, DimX + 40, (-1 * BetonrandYpos - 300 - ExzentricY)), groesse, System.Windows.Media.Colors.Black, "MydMinText", "MydMaxText", ("{0:+0.##;-0.##;0} kNm"), "");

                        Binding bindingMydText = new Binding("MydMinText");
                        bindingMydText.Source = this;
                        bindingMydText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingMydText.Mode = BindingMode.TwoWay;

                        Binding bindingMydText2 = new Binding("MydMaxText");
                        bindingMydText2.Source = this;
                        bindingMydText2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingMydText2.Mode = BindingMode.TwoWay;

                        BindingOperations.SetBinding(MydMinMax, TextfeldPlus.InhaltProperty, bindingMydText);
                        BindingOperations.SetBinding(MydMinMax, TextfeldPlus.Inhalt2Property, bindingMydText2);

                        Children.Add(MydMinMax);
                    }


                    // The Mzd arrow stands at the fixed height 300 above the load point, with its
                    // label at 325, independent of DimX.
                    Momentenpfeil MZd = new Momentenpfeil(new Vector3D(1, 0, 0), 90, new Vector3D(0 + ExzentricX, 300, (0 - ExzentricY)), System.Windows.Media.Colors.CornflowerBlue, true, "MzdText");
                    Children.Add(MZd);
                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Mzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + ExzentricX, 325, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "MzdText", ("Mzd"), "");
                        Children.Add(Mzd);
                    }
                    else
                    {
                        string text10 = "{0:0.##} kNm/{1:0.##} kNm";
                        string text11 = String.Format(text10, MainWindow.mainViewModel.MzdMinText.ToString("+0.##;-0.##;0"), MainWindow.mainViewModel.MzdMaxText.ToString("+0.##;-0.##;0"));
                        Size groesse = groesseBerechnen(text11);
                        TextfeldPlus MzdMinMax = new TextfeldPlus(new Point3D(0 + ExzentricX, 325, (0 - ExzentricY)), groesse, System.Windows.Media.Colors.Black, "MzdMinText", "MzdMaxText", ("{0:+0.##;-0.##;0} kNm"), "");

                        Binding bindingMzdText = new Binding("MzdMinText");
                        bindingMzdText.Source = this;
                        bindingMzdText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingMzdText.Mode = BindingMode.TwoWay;

                        Binding bindingMzdText2 = new Binding("MzdMaxText");
                        bindingMzdText2.Source = this;
                        bindingMzdText2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingMzdText2.Mode = BindingMode.TwoWay;

                        BindingOperations.SetBinding(MzdMinMax, TextfeldPlus.InhaltProperty, bindingMzdText);
                        BindingOperations.SetBinding(MzdMinMax, TextfeldPlus.Inhalt2Property, bindingMzdText2);

                        Children.Add(MzdMinMax);
                    }
                }
                else
                {
                    // The arrow turns 180 degrees when the action's Nzd is negative, except in
                    // overview print. The sign comes from SelectedEinwirkungen, while the label
                    // shows this element's NzdText.
                    double winkel = 0;
                    if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Nzd < 0 && !MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        winkel = 180;
                    }
                    Kraftpfeil NZd = new Kraftpfeil(new Vector3D(0, 0, -1), winkel, new Point3D(0 + ExzentricX, 230, (0 - ExzentricY)), System.Windows.Media.Colors.Green, false, "NzdText");
                    Children.Add(NZd);

                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Nzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(50 + ExzentricX, 225, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "NzdText", ("Nzd"), "");
                        Children.Add(Nzd);
                    }
                    else
                    {
                        // The format "0.##;0.##" has no minus sign in its negative section, so a
                        // negative value shows only its magnitude. Nzd = -12.5 reads "12.5 kN",
                        // and the direction is carried by the turned arrow alone.
                        Textfeld Nzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(50 + ExzentricX, 225, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "NzdText", ("{0:0.##;0.##} kN"), "");
                        Binding bindingNzdText = new Binding("NzdText");
                        bindingNzdText.Source = this;
                        bindingNzdText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingNzdText.Mode = BindingMode.TwoWay;
                        BindingOperations.SetBinding(Nzd, Textfeld.InhaltProperty, bindingNzdText);
                        Children.Add(Nzd);
                    }



                    // Shear arrows start at 90 and turn to 270 for negative values. winkel is
                    // reassigned before each arrow, so one arrow's choice never carries over to
                    // the next.
                    winkel = 90;
                    if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Vxd < 0 && !MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        winkel = 270;
                    }
                    Kraftpfeil VXd = new Kraftpfeil(new Vector3D(0, 0, -1), winkel, new Point3D(BetonrandXpos + 230 + ExzentricX, DimX, (0 - ExzentricY)), System.Windows.Media.Colors.Green, false, "VxdText");
                    Children.Add(VXd);
                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Vxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(BetonrandXpos + 225 + ExzentricX, DimX, 25 - ExzentricY), System.Windows.Media.Colors.Black, "VxdText", ("Vxd"), "");
                        Children.Add(Vxd);
                    }
                    else
                    {
                        Textfeld Vxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(BetonrandXpos + 225 + ExzentricX, DimX, 25 - ExzentricY), System.Windows.Media.Colors.Black, "VxdText", ("{0:0.##;0.##} kN"), "");
                        Binding bindingVxdText = new Binding("VxdText");
                        bindingVxdText.Source = this;
                        bindingVxdText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingVxdText.Mode = BindingMode.TwoWay;
                        BindingOperations.SetBinding(Vxd, Textfeld.InhaltProperty, bindingVxdText);
                        Children.Add(Vxd);
                    }



                    winkel = 90;
                    if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Vyd < 0 && !MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        winkel = 270;
                    }
                    // Same sign rule as Vxd, but read from the action's Vyd; the arrow points
                    // along -X beyond the y edge.
                    Kraftpfeil VYd = new Kraftpfeil(new Vector3D(-1, 0, 0), winkel, new Point3D(0 + ExzentricX, DimX, (-1 * BetonrandYpos - 230 - ExzentricY)), System.Windows.Media.Colors.Green, false, "VydText");
                    Children.Add(VYd);
                    if (MainWindow.mainViewModel.DrucktUebersicht)
                    {
                        Textfeld Vyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(25 + ExzentricX, DimX, (-1 * BetonrandYpos - 225 - ExzentricY)), System.Windows.Media.Colors.Black, "VydText", ("Vyd"), "");
                        Children.Add(Vyd);
                    }
                    else
                    {
                        Textfeld Vyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(25 + ExzentricX, DimX, (-1 * BetonrandYpos - 225 - ExzentricY)), System.Windows.Media.Colors.Black, "VydText", ("{0:0.##;0.##} kN"), "");
                        Binding bindingVydText = new Binding("VydText");
                        bindingVydText.Source = this;
                        bindingVydText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        bindingVydText.Mode = BindingMode.TwoWay;
                        BindingOperations.SetBinding(Vyd, Textfeld.InhaltProperty, bindingVydText);
                        Children.Add(Vyd);
                    }



                    // Design method Id 2 omits all three moment arrows and their labels, while the
                    // force arrows are always drawn. Each of the three blocks checks this
                    // separately.
                    if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id != 2)
                    {
                        winkel = 90;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Mxd < 0 && !MainWindow.mainViewModel.DrucktUebersicht)
                        {
                            winkel = 270;
                        }
                        Momentenpfeil MXd = new Momentenpfeil(new Vector3D(0, -1, 0), winkel, new Vector3D(BetonrandXpos + 300 + ExzentricX, DimX, (0 - ExzentricY)), System.Windows.Media.Colors.Green, false, "MxdText");
                        Children.Add(MXd);
                        if (MainWindow.mainViewModel.DrucktUebersicht)
                        {
                            Textfeld Mxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(BetonrandXpos + 300 + ExzentricX, DimX + 40, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "MxdText", ("Mxd"), "");
                            Children.Add(Mxd);
                        }
                        else
                        {
                            Textfeld Mxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(BetonrandXpos + 300 + ExzentricX, DimX + 40, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "MxdText", ("{0:0.##;0.##} kNm"), "");
                            Binding bindingMxdText = new Binding("MxdText");
                            bindingMxdText.Source = this;
                            bindingMxdText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            bindingMxdText.Mode = BindingMode.TwoWay;
                            BindingOperations.SetBinding(Mxd, Textfeld.InhaltProperty, bindingMxdText);
                            Children.Add(Mxd);
                        }
                    }




                    if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id != 2)
                    {
                        // Myd starts at 0 and turns to 180 for negative values, unlike Mxd and
                        // Mzd, which use 90 and 270.
                        winkel = 0;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Myd < 0 && !MainWindow.mainViewModel.DrucktUebersicht)
                        {
                            winkel = 180;
                        }
                        Momentenpfeil MYd = new Momentenpfeil(new Vector3D(0, 1, 0), winkel, new Vector3D(0 + ExzentricX, DimX, (-1 * BetonrandYpos - 300 - ExzentricY)), System.Windows.Media.Colors.Green, false, "MydText");
                        Children.Add(MYd);
                        // Here MaxPunktBildRechts is updated only when the moment arrows are
                        // drawn, that is, when the design method Id is not 2.
                        MainWindow.mainViewModel.MaxPunktBildRechts = Math.Max(ExzentricX, MainWindow.mainViewModel.MaxPunktBildRechts);
                        if (MainWindow.mainViewModel.DrucktUebersicht)
                        {
                            Textfeld Myd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + ExzentricX, DimX + 40, (-1 * BetonrandYpos - 300 - ExzentricY)), System.Windows.Media.Colors.Black, "MydText", ("Myd"), "");
                            Children.Add(Myd);
                        }
                        else
                        {
                            Textfeld Myd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + ExzentricX, DimX + 40, (-1 * BetonrandYpos - 300 - ExzentricY)), System.Windows.Media.Colors.Black, "MydText", ("{0:0.##;0.##} kNm"), "");
                            Binding bindingMydText = new Binding("MydText");
                            bindingMydText.Source = this;
                            bindingMydText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            bindingMydText.Mode = BindingMode.TwoWay;
                            BindingOperations.SetBinding(Myd, Textfeld.InhaltProperty, bindingMydText);
                            Children.Add(Myd);
                        }
                    }

                    if (MainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id != 2)
                    {
                        winkel = 90;
                        if (MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Mzd < 0 && !MainWindow.mainViewModel.DrucktUebersicht)
                        {
                            winkel = 270;
                        }
                        // Mzd uses the fixed height 300, as in the min/max branch, and its
                        // direction follows the sign of the action's Mzd.
                        Momentenpfeil MZd = new Momentenpfeil(new Vector3D(1, 0, 0), winkel, new Vector3D(0 + ExzentricX, 300, (0 - ExzentricY)), System.Windows.Media.Colors.Green, false, "MzdText");
                        Children.Add(MZd);
                        if (MainWindow.mainViewModel.DrucktUebersicht)
                        {
                            Textfeld Mzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + ExzentricX, 325, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "MzdText", ("Mzd"), "");
                            Children.Add(Mzd);
                        }
                        else
                        {
                            Textfeld Mzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + ExzentricX, 325, (0 - ExzentricY)), System.Windows.Media.Colors.Black, "MzdText", ("{0:0.##;0.##} kNm"), "");
                            Binding bindingMzdText = new Binding("MzdText");
                            bindingMzdText.Source = this;
                            bindingMzdText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                            bindingMzdText.Mode = BindingMode.TwoWay;
                            BindingOperations.SetBinding(Mzd, Textfeld.InhaltProperty, bindingMzdText);
                            Children.Add(Mzd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Measures the text in Arial at a font size that grows with the largest span: 12 plus one
        /// for each full 100 beyond 200. Example: DimxText 500 and DimyText 300 give (500-200)/100
        /// = 3; edges of 400+400 in Y and 300+300 in X give (800-200)/100 = 6; the larger value, 6,
        /// makes the size 18. Spans up to 299 give 12, because the int cast truncates toward zero.
        /// </summary>
        public Size groesseBerechnen(String text)
        {
            Double boxHeight = 0;
            int maxAnzahlAnker = (int)((Math.Max(MainWindow.mainViewModel.InputViewModel.DimxText, MainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
            int maxAnzahlAnker2 = (int)((Math.Max(MainWindow.mainViewModel.BetonrandYpos + MainWindow.mainViewModel.BetonrandYneg, MainWindow.mainViewModel.BetonrandXpos + MainWindow.mainViewModel.BetonrandXneg) - 200) / 100);

            // Both counts can be zero or negative for small spans; only a positive difference
            // enlarges the font.
            int differenz = (int)Math.Max(maxAnzahlAnker, maxAnzahlAnker2);
            if (differenz > 0)
            {
                boxHeight = 12 + differenz;
            }
            else
            {
                boxHeight = 12;
            }
            Size groesse = textGroesseAufBildschirm(text, new FontFamily("Arial"), boxHeight);
            // Adds a margin of 10 to the width and 15 to the height. The checks that follow set
            // floor values of 10 and 15.
            groesse.Width = groesse.Width + 10;
            if (groesse.Width < 7.1)
            {
                groesse.Width = 10;
            }
            groesse.Height = (groesse.Height + 15);
            if (groesse.Height < 6)
            {
                groesse.Height = 15;
            }
            return groesse;
        }

        /// <summary>
        /// Returns the width and height that FormattedText reports for the string, using the
        /// family's first typeface at the given size. A string that parses as a number in the
        /// current culture and contains ',' or '.' is cut to one character after the separator
        /// before measuring, so "12.345" is measured as "12.3". Other strings, such as "-3.46 kN/+2
        /// kN", are measured as given.
        /// </summary>
        public Size textGroesseAufBildschirm(String s, FontFamily font, double fontSize)
        {
            FormattedText ft;
            Double d;
            if (Double.TryParse(s, out d))
            {
                if (s.Contains(",") || s.Contains("."))
                {
                    char c = '.';
                    // When both separators occur, ',' is used. The text before the first separator
                    // and the first character of the part after the last separator are kept.
                    if (s.Contains(","))
                    {
                        c = ',';
                    }
                    string[] aufgesplittet = s.Split(c);

                    ft = new FormattedText(aufgesplittet[0] + c.ToString() + aufgesplittet[aufgesplittet.Length - 1].Substring(0, 1),
                    System.Globalization.CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    font.GetTypefaces().First(),
                    fontSize,
                    Brushes.Black);
                }
                else
                {
                    ft = new FormattedText(s,
                    System.Globalization.CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    font.GetTypefaces().First(),
                    fontSize,
                    Brushes.Black);
                }
            }
            else
            {
                ft = new FormattedText(s,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                font.GetTypefaces().First(),
                fontSize,
                Brushes.Black);

            }
            // The Size comes straight from the FormattedText measurements in device-independent
            // units; the padding is added by groesseBerechnen.
            return new Size(ft.Width, ft.Height);
        }

        /// <summary>
        /// Treats two boxed doubles as equal when they differ by at most 1e-36, and two boxed bools
        /// when they are identical. Any other pairing, such as a double with a bool, an int or
        /// null, returns false.
        /// </summary>
        private static bool dEquals(object d1, object d2)
        {
            if (d1 is double && d2 is double)
            {
                double d1x = (double)d1;
                double d2x = (double)d2;
                double epsilon = 0.000000000000000000000000000000000001;
                if (d1x <= d2x + epsilon && d1x >= d2x - epsilon)
                {
                    return true;
                }
            }
            else if (d1 is bool && d2 is bool)
            {
                if ((bool)d1 == (bool)d2)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
