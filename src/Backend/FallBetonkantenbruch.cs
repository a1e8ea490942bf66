/*
 * Groups the data for one concrete edge failure case. It holds three lists of shear entries stored
 * as positional double arrays, the edge failure checks that were run, and the governing check. It
 * is a plain container: the setters only store references, nothing is computed here, and none of
 * the setters raises PropertyChanged.
 */
using System.Collections.Generic;
using AnchorDesign.View;
using MigraDoc.DocumentObjectModel.Shapes;

namespace AnchorDesign.Backend
{
    public class FallBetonkantenbruch : System.ComponentModel.INotifyPropertyChanged
    {
        // fall beton Kantenbruch nach 7.2.4.3.3 (45) 
        private int id;
        /// <summary>
        /// Each entry is an array read by index position, so every writer and reader must use the
        /// same order. The list itself enforces no array length.
        /// </summary>
        private List<double[]> querlasten_V_Rand; // [Id,Höhe Anfang,Höhe Ende,B Last: X oder Y, äquivalente Linienlast - Rand, Gammef]
        private List<double[]> querlasten_V; // [Id,Höhe,B Last: X oder Y, äquivalente Linienlast, Gammef] 
        private List<double[]> querlasten_M; // [Id,Höhe,B Last: X oder Y, äquivalente Linienlast, Gammef] 
        private List<Betonkantenbruch> betonkantenbrueche; // speichert die drei Arten des Kantenbruchnachweises 
        private Betonkantenbruch massgBetonkantenbruch; // Enthält Angabe zur maßgebenden Art des Betonkantenbruchnachweis 

        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole list reference, so a caller still holding the old list no
        /// longer sees changes made through this property.
        /// </summary>
        public List<double[]> Querlasten_V_Rand
        {
            get
            {
                return querlasten_V_Rand;
            }

            set
            {
                querlasten_V_Rand = value;
            }
        }

        public List<double[]> Querlasten_V
        {
            get
            {
                return querlasten_V;
            }

            set
            {
                querlasten_V = value;
            }
        }

        public List<double[]> Querlasten_M
        {
            get
            {
                return querlasten_M;
            }

            set
            {
                querlasten_M = value;
            }
        }

        public List<Betonkantenbruch> Betonkantenbrueche
        {
            get
            {
                return betonkantenbrueche;
            }

            set
            {
                betonkantenbrueche = value;
            }
        }

        public Betonkantenbruch MassgBetonkantenbruch
        {
            get
            {
                return massgBetonkantenbruch;
            }

            set
            {
                massgBetonkantenbruch = value;
            }
        }

        /// <summary>
        /// The lists start empty rather than null, and the governing check starts as a new
        /// Betonkantenbruch, so callers can add to them or read them without null checks. Id starts
        /// at -1, not 0.
        /// </summary>
        public FallBetonkantenbruch()
        {
            id = -1;
            querlasten_V_Rand = new List<double[]>();
            querlasten_V = new List<double[]>();
            querlasten_M = new List<double[]>();
            betonkantenbrueche = new List<Betonkantenbruch>();
            massgBetonkantenbruch = new Betonkantenbruch();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The delegate is copied to a local before the null test, so a listener removed on
            // another thread between the test and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
