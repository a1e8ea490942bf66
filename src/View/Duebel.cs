/*
 * Represents one anchor of the group as a WPF 3D node and holds its computed data. This data
 * covers the edge distances, the axis distance lists indexed by the other anchor's Id, and the
 * forces for each load case keyed by Einwirkungen Id. Drawing runs in a fixed order:
 * ankerPositionBerechnen stores the hole coordinates, ankerPositionAendern moves the node down by
 * the selected embedment depth and places the Ringspalt, and zeichneDuebel rebuilds the children
 * from the selected anchor's values. A binding to the main view model's NeuZeichnen runs
 * zeichneDuebel again whenever that value changes, unless drawing is paused.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using AnchorDesign.Backend;

namespace AnchorDesign.View
{
    /// <summary>
    /// Ein Anker (Dübel) der Ankergruppe: Nummer, Lage (MyPosition.X/Z = Loch.X/Y), Loch, Randabstände,
    /// Achsabstände zu den anderen Ankern, die Lasten je Lastfall (EinwirkungenDuebel, nach der Id der
    /// Einwirkungen) und die 3D-Darstellung: Ankerstange von der Verankerungstiefe bis über die
    /// Anbauteil-Oberkante und der Ringspalt im Anbauteil. Das lokale Koordinatensystem liegt in der
    /// Ankerachse auf Höhe der Ankerspitze (Y = 0 bei -hef).
    /// </summary>
    public class Duebel : ModelVisual3D
    {
        // Objektdefinitionen
        //  Erkennung von Eigenschaftsaenderung                         
        public static readonly DependencyProperty NeuZeichnenProperty =
        DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Duebel),
          new PropertyMetadata(true, OnNeuZeichnenChanged));

        /// <summary>
        /// Zero-based index of the anchor; duebelNummer is always id + 1, so id 0 is shown as
        /// anchor 1.
        /// </summary>
        private int id;
        private int duebelNummer;
        private Point3D myPosition;
        private Loch loch;
        private double randLinks;
        private double randRechts;
        private double randOben;
        private double randUnten;
        /// <summary>
        /// Starts with one entry for each load case that exists at construction; load cases added
        /// later get their entries on demand through GetEinwirkungDuebelByID.
        /// </summary>
        private Dictionary<int, EinwirkungDuebel> einwirkungenDuebel;
        private List<double> achsabstaende;
        private List<double> reqAchsRandlinks;
        private List<double> reqAchsRandrechts;
        private List<double> reqAchsRandoben;
        private List<double> reqAchsRandunten;
        private List<string> text_Achs_sx;
        private List<string> text_Achs_sy;
        private Ringspalt ringspalt;

        public Duebel(int id)
        {
            this.id = id;
            duebelNummer = id + 1;
            myPosition = new Point3D();
            einwirkungenDuebel = new Dictionary<int, EinwirkungDuebel>();
            // Reads the static main view model, so that model must be set before the first anchor
            // is created.
            foreach (Einwirkungen e in MainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
            {
                einwirkungenDuebel[e.Id] = new EinwirkungDuebel(e);
            }
            achsabstaende = new List<double>();
            reqAchsRandlinks = new List<double>();
            reqAchsRandrechts = new List<double>();
            reqAchsRandoben = new List<double>();
            reqAchsRandunten = new List<double>();
            text_Achs_sx = new List<string>();
            text_Achs_sy = new List<string>();

            // The Ringspalt is created once and kept for the anchor's lifetime; zeichneDuebel
            // clears all children and adds this same instance back.
            ringspalt = new Ringspalt(id);
            Children.Add(ringspalt);

            // Binds to the main view model's NeuZeichnen, so flipping that value in the view model
            // reaches OnNeuZeichnenChanged on every bound anchor.
            Binding neuZeichnenBinding = new Binding("NeuZeichnen");
            neuZeichnenBinding.Source = MainWindow.mainViewModel;
            BindingOperations.SetBinding(this, NeuZeichnenProperty, neuZeichnenBinding);
        }

        /// <summary>
        /// The lists and the dictionary are new containers, so adding or removing entries in the
        /// copy leaves the source untouched, and the copy gets its own Loch and Ringspalt. No
        /// NeuZeichnen binding is set here, so the view model's flag does not redraw the copy.
        /// </summary>
        public Duebel(Duebel copy)
        {
            id = copy.id;
            duebelNummer = copy.duebelNummer;
            myPosition = copy.myPosition;
            loch = new Loch(copy.loch);
            randLinks = copy.randLinks;
            randRechts = copy.randRechts;
            randOben = copy.randOben;
            randUnten = copy.randUnten;
            einwirkungenDuebel = new Dictionary<int, EinwirkungDuebel>(copy.einwirkungenDuebel);
            achsabstaende = new List<double>(copy.achsabstaende);
            reqAchsRandlinks = new List<double>(copy.reqAchsRandlinks);
            reqAchsRandrechts = new List<double>(copy.reqAchsRandrechts);
            reqAchsRandoben = new List<double>(copy.reqAchsRandoben);
            reqAchsRandunten = new List<double>(copy.reqAchsRandunten);
            text_Achs_sx = new List<string>(copy.text_Achs_sx);
            text_Achs_sy = new List<string>(copy.text_Achs_sy);
            ringspalt = new Ringspalt(copy.ringspalt);
            Children.Add(ringspalt);
        }

        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// Runs on every change of the value in either direction, and does nothing while
        /// mainViewModel is null or ZeichenPause is true.
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (MainWindow.mainViewModel == null) return;
            if (MainWindow.mainViewModel.ZeichenPause == false)
            {
                ((Duebel)d).zeichneDuebel();
            }
        }

        public int Id
        {
            get { return id; }
        }

        public int DuebelNummer
        {
            get { return duebelNummer; }
        }

        /// <summary>
        /// Lage des Ankers: X = Loch.X, Z = Loch.Y, Y = 0 (Betonoberfläche).
        /// </summary>
        public Point3D MyPosition
        {
            get { return myPosition; }
        }

        public Loch Loch
        {
            get { return loch; }
            set { loch = value; }
        }

        public double RandLinks
        {
            get { return randLinks; }
            set { randLinks = value; }
        }

        public double RandRechts
        {
            get { return randRechts; }
            set { randRechts = value; }
        }

        public double RandOben
        {
            get { return randOben; }
            set { randOben = value; }
        }

        public double RandUnten
        {
            get { return randUnten; }
            set { randUnten = value; }
        }

        /// <summary>
        /// Lasten des Ankers je Lastfall, Schlüssel ist die Id der Einwirkungen.
        /// </summary>
        public Dictionary<int, EinwirkungDuebel> EinwirkungenDuebel
        {
            get { return einwirkungenDuebel; }
        }

        /// <summary>
        /// Lasten des Ankers im gewählten Lastfall (InputViewModel.SelectedEinwirkungen).
        /// </summary>
        public EinwirkungDuebel SelectedEinwirkungDuebel
        {
            get { return GetEinwirkungDuebelByID(MainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id); }
        }

        /// <summary>
        /// Lasten des Ankers im Lastfall mit der Id; ein Lastfall, der erst nach dem Anlegen des
        /// Ankers hinzukam, erhält hier seinen (leeren) Eintrag.
        /// </summary>
        public EinwirkungDuebel GetEinwirkungDuebelByID(int id)
        {
            // This getter can write: even a read through SelectedEinwirkungDuebel adds an entry
            // with all nine values zero when the Id is unknown.
            if (!einwirkungenDuebel.ContainsKey(id))
            {
                einwirkungenDuebel.Add(id, new EinwirkungDuebel(id, 0, 0, 0, 0, 0, 0, 0, 0, 0));
            }
            return einwirkungenDuebel[id];
        }

        /// <summary>
        /// Achsabstände zu allen Ankern der Liste, Index ist die Id des anderen Ankers.
        /// </summary>
        public List<double> Achsabstaende
        {
            get { return achsabstaende; }
        }

        public List<double> ReqAchsRandlinks
        {
            get { return reqAchsRandlinks; }
        }

        public List<double> ReqAchsRandrechts
        {
            get { return reqAchsRandrechts; }
        }

        public List<double> ReqAchsRandoben
        {
            get { return reqAchsRandoben; }
        }

        public List<double> ReqAchsRandunten
        {
            get { return reqAchsRandunten; }
        }

        /// <summary>
        /// Bindungsnamen der Achsabstand-Maßketten ("Text_achs_sx" + Nummer) zu den anderen Ankern, Index ist deren Id.
        /// </summary>
        public List<string> Text_Achs_sx
        {
            get { return text_Achs_sx; }
        }

        public List<string> Text_Achs_sy
        {
            get { return text_Achs_sy; }
        }

        /// <summary>
        /// Setzt die Lage aus den Lochkoordinaten (x, y) und zeichnet den Anker dort.
        /// </summary>
        public void ankerPositionBerechnen(double x, double y)
        {
            // Hole Y becomes Z in 3D because the concrete surface is the XZ plane, with Y = 0 at
            // the surface.
            myPosition = new Point3D(x, 0, y);
            ankerPositionAendern();
        }

        /// <summary>
        /// Verschiebt den Anker an seine Lage und Verankerungstiefe und zeichnet ihn neu.
        /// </summary>
        public void ankerPositionAendern()
        {
            // The node is shifted down by SelectedHef so that its local Y = 0 is the anchor tip;
            // e.g. hole (100, 50) and hef 80 give a translation of (100, -80, 50). The Ringspalt
            // gets only X and Z.
            this.Transform = new TranslateTransform3D(myPosition.X, -MainWindow.mainViewModel.SelectedAnchor.SelectedHef, myPosition.Z);
            ringspalt.ringspaltSichtbar(myPosition.X, myPosition.Z);
            zeichneDuebel();
        }

        public void zeichneDuebel()
        {
            string myTextureFile = "Images/stahl5.png";
            // Clear also removes the Ringspalt, so it is added back first; without that step it
            // would vanish on every redraw.
            this.Children.Clear();
            this.Children.Add(ringspalt);

            // Without a selected anchor type only the Ringspalt child remains, and
            // zeichneRingspalt is not called.
            if (MainWindow.mainViewModel.SelectedAnchor.Av_Nummer == null)
            {
                return;
            }

            // The rod length is measured from the tip as hef plus AbstandEText, DimtText and a
            // fixed 25. For example, 80 + 10 + 15 + 25 = 130, which reaches 50 above the concrete
            // surface.
            double stangeYEnd = MainWindow.mainViewModel.SelectedAnchor.SelectedHef + MainWindow.mainViewModel.InputViewModel.AbstandEText
                + MainWindow.mainViewModel.InputViewModel.DimtText + 25;
            // The radius is half of the nominal diameter Av_dnom.
            double radius = MainWindow.mainViewModel.SelectedAnchor.Av_dnom / 2;
            int sektorAnzahl = 16;

            List<Point3D> kreisOben = new List<Point3D>();
            List<Point3D> kreisUnten = new List<Point3D>();
            List<Point3D> deckelOben = new List<Point3D>();
            List<Point3D> deckelUnten = new List<Point3D>();
            // Each cap list begins with its center point, and the rim points are appended after
            // the loop.
            deckelOben.Add(new Point3D(0, stangeYEnd, 0));
            deckelUnten.Add(new Point3D(0, 0, 0));
            // i runs to sektorAnzahl inclusive, which gives 17 rim points; the last one repeats
            // the first at 2π and closes the ring.
            for (int i = 0; i <= sektorAnzahl; i++)
            {
                double w = 2 * Math.PI * i / sektorAnzahl;
                double x = radius * Math.Sin(w);
                double z = radius * Math.Cos(w);
                kreisOben.Add(new Point3D(x, stangeYEnd, z));
                kreisUnten.Add(new Point3D(x, 0, z));
            }
            deckelOben.AddRange(kreisOben);
            deckelUnten.AddRange(kreisUnten);

            // The side surface and both end caps are separate children that share the steel
            // texture.
            this.Children.Add(new Ring3D(ref kreisOben, ref kreisUnten, myTextureFile));
            this.Children.Add(new Polygon3D(ref deckelOben, myTextureFile));
            this.Children.Add(new Polygon3D(ref deckelUnten, myTextureFile));

            // The Ringspalt is redrawn on every anchor redraw, after the rod parts have been
            // added.
            ringspalt.zeichneRingspalt();
        }
    }
}
