/*
 * Holds the inputs, intermediate factors and result of the pull-out check for one anchor or anchor
 * group. These cover spacings and edge distances, the reference area and the actual area with
 * their drawn outlines, the psi factors, the characteristic and design resistance, the acting
 * force and the utilisation. Nothing here computes a value: the setters only store what they are
 * given and raise no PropertyChanged. The class sets neutral defaults, makes independent copies
 * through its copy constructor, and formats every value into a multi-line report in ToString.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using AnchorDesign.View;


namespace AnchorDesign.Backend
{
    public class Herausziehen: System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at -1 in the parameterless constructor.
        /// </summary>
        private int id;
        private double ccrStrich;
        private double scrStrich;
        private double sMax; // max Dübelabstand ein einer Dübelgruppe
        private double sMittel; // mitlerer Dübelabstand ein einer Dübelgruppe 
        private double cMax;
        private double cMin;
        private double factor; // Faktor für s_mittel im Fall von Achsabstände (s_mittel/s_max) oder (c_min/c_max)
        private double f0Rkp;
        private double hefStrich;
        /// <summary>
        /// ToString reports a0N and aN in mm², the same unit it uses for the GetArea values of the
        /// outlines.
        /// </summary>
        private double a0N;
        private double aN;
        private double psi_A;
        private double psi_s; // Werte für Abstände vom Bauteilrand 
        private double psi_re;
        private double dist_ex;
        private double dist_ey;
        private double psi_ecx;
        private double psi_ecy;
        private double psi_gN;
        private double psi_0gN;
        private double tau_rkc;
        private double fRk; // Charact. Resistance [KN] nach ETA-12/0059 oder TR030
        private double fRd; // Design value of resistance [KN]
        /// <summary>
        /// Null until it is set; ToString then prints an empty anchor list.
        /// </summary>
        private List<Duebel> duebelGruppe; // Regelmäßige Gruppe von Dübel mit demselben vFaktor_s , Faktor_p
        private double fEd; // FgElo : equivallent force acting on the fastener[kN] 
        private double statusFd; // Ausnutzungsfaktor bz. Ergebnis der Nachweises= fEd/fRd , <1 ist Nachweis erfüllt
        /// <summary>
        /// Null by default, not empty. ToString lists the area of each outline and states that the
        /// last entry is the total area AN.
        /// </summary>
        private List<PathGeometry> pathFlaechen;
        private Boolean dubGruppe; // Wird auf true gesetzt wenn der Dübel der Gruppe angehört. 
        /// <summary>
        /// ToString does not print this; the field starts as an empty string.
        /// </summary>
        private string nameMassgLF;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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

        public double SMax
        {
            get
            {
                return sMax;
            }

            set
            {
                sMax = value;
            }
        }

        public double CMax
        {
            get
            {
                return cMax;
            }

            set
            {
                cMax = value;
            }
        }

        public double SMittel
        {
            get
            {
                return sMittel;
            }

            set
            {
                sMittel = value;
            }
        }

        public double Factor
        {
            get
            {
                return factor;
            }

            set
            {
                factor = value;
            }
        }

        public double F0Rkp
        {
            get
            {
                return f0Rkp;
            }

            set
            {
                f0Rkp = value;
            }
        }

        public double HefStrich
        {
            get
            {
                return hefStrich;
            }

            set
            {
                hefStrich = value;
            }
        }

        public double A0N
        {
            get
            {
                return a0N;
            }

            set
            {
                a0N = value;
            }
        }

        public double AN
        {
            get
            {
                return aN;
            }

            set
            {
                aN = value;
            }
        }

        

        public double Psi_s
        {
            get
            {
                return psi_s;
            }

            set
            {
                psi_s = value;
            }
        }

        public double Psi_re
        {
            get
            {
                return psi_re;
            }

            set
            {
                psi_re = value;
            }
        }

        public double Psi_ecx
        {
            get
            {
                return psi_ecx;
            }

            set
            {
                psi_ecx = value;
            }
        }

        public double Psi_gN
        {
            get
            {
                return psi_gN;
            }

            set
            {
                psi_gN = value;
            }
        }

        public double FRk
        {
            get
            {
                return fRk;
            }

            set
            {
                fRk = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's list itself, so later changes to that list show through
        /// this object. Only the copy constructor builds a separate list.
        /// </summary>
        public List<Duebel> DuebelGruppe
        {
            get
            {
                return duebelGruppe;
            }

            set
            {
                duebelGruppe = value;
            }
        }

        public double CMin
        {
            get
            {
                return cMin;
            }

            set
            {
                cMin = value;
            }
        }

        public double FEd
        {
            get
            {
                return fEd;
            }

            set
            {
                fEd = value;
            }
        }

        public double Dist_ex
        {
            get
            {
                return dist_ex;
            }

            set
            {
                dist_ex = value;
            }
        }

        public double Dist_ey
        {
            get
            {
                return dist_ey;
            }

            set
            {
                dist_ey = value;
            }
        }

        public double FRd
        {
            get
            {
                return fRd;
            }

            set
            {
                fRd = value;
            }
        }

        /// <summary>
        /// Stored as a ratio, not a percentage; ToString multiplies it by 100 for display.
        /// </summary>
        public double StatusFd
        {
            get
            {
                return statusFd;
            }

            set
            {
                statusFd = value;
            }
        }

        /// <summary>
        /// As with DuebelGruppe, the setter stores the reference and does not copy the list.
        /// </summary>
        public List<PathGeometry> PathFlaechen
        {
            get
            {
                return pathFlaechen;
            }

            set
            {
                pathFlaechen = value;
            }
        }

        public double Tau_rkc
        {
            get
            {
                return tau_rkc;
            }

            set
            {
                tau_rkc = value;
            }
        }

        public double Psi_0gN
        {
            get
            {
                return psi_0gN;
            }

            set
            {
                psi_0gN = value;
            }
        }

        public bool DubGruppe
        {
            get
            {
                return dubGruppe;
            }

            set
            {
                dubGruppe = value;
            }
        }

        public double Psi_ecy
        {
            get
            {
                return psi_ecy;
            }

            set
            {
                psi_ecy = value;
            }
        }

        public double CcrStrich
        {
            get
            {
                return ccrStrich;
            }

            set
            {
                ccrStrich = value;
            }
        }

        public double ScrStrich
        {
            get
            {
                return scrStrich;
            }

            set
            {
                scrStrich = value;
            }
        }

        public double Psi_A
        {
            get
            {
                return psi_A;
            }

            set
            {
                psi_A = value;
            }
        }

        public string NameMassgLF
        {
            get
            {
                return nameMassgLF;
            }

            set
            {
                nameMassgLF = value;
            }
        }

        /// <summary>
        /// The multiplicative factors psi_* and factor start at 1, so a factor that is never set
        /// leaves a product unchanged. tau_rkc also starts at 1. Forces, areas, spacings and
        /// distances start at 0. Both lists start as null, so any code that reads them must test
        /// for null, as ToString does.
        /// </summary>
        public Herausziehen()
        {
            id = -1;
            fRk = 0;
            f0Rkp = 0;
            a0N = 0.0;
            aN = 0;
            psi_A = 1;
            psi_gN = 1;
            psi_0gN = 1;
            psi_s = 1.0;
            psi_re = 1.0;
            psi_ecx = 1.0;
            psi_ecy = 1.0;
            ccrStrich = 0;
            scrStrich = 0;
            sMax = 0;
            cMax = 0;
            cMin = 0;
            sMittel = 0.0;
            factor = 1.0;
            hefStrich = 0.0;
            tau_rkc = 1.0;
            fEd = 0;
            fRd = 0;
            nameMassgLF = "";
            dist_ex = 0.0;
            dist_ey = 0.0;
            statusFd = 0.0;
            pathFlaechen = null;
            duebelGruppe = null;
            dubGruppe = false;
        }
         
        /// <summary>
        /// Copies every scalar field and then gives the copy its own lists. Adding or removing
        /// entries in the copy therefore never changes the original. Lists that are null in the
        /// source stay null in the copy.
        /// </summary>
        public Herausziehen(Herausziehen copy)
        {
            this.id = copy.id;
            this.fRk = copy.fRk;
            this.f0Rkp = copy.f0Rkp;
            this.a0N = copy.a0N;
            this.aN = copy.aN;
            this.psi_A = copy.psi_A;
            this.psi_gN = copy.psi_gN;
            this.psi_0gN = copy.psi_0gN;
            this.psi_s = copy.psi_s;
            this.psi_re = copy.psi_re;
            this.psi_ecx= copy.psi_ecx;
            this.psi_ecy = copy.psi_ecy;
            this.ccrStrich = copy.ccrStrich;
            this.scrStrich = copy.scrStrich;
            this.sMax = copy.sMax;
            this.cMax = copy.cMax;
            this.cMin = copy.cMin;
            this.sMittel= copy.sMittel;
            this.factor = copy.factor;
            this.hefStrich = copy.hefStrich;
            this.tau_rkc = copy.tau_rkc;
            this.fEd = copy.fEd;
            this.fRd = copy.fRd;
            this.dist_ex = copy.dist_ex;
            this.dist_ey = copy.dist_ey;
            this.statusFd = copy.statusFd;
            // Both fields are set to null first, so a source without lists produces null here
            // rather than shared references.
            this.pathFlaechen = null;
            this.duebelGruppe = null;
            this.nameMassgLF = copy.nameMassgLF;
            this.dubGruppe = copy.dubGruppe;

            // The property returns the field unchanged, so this tests the same value as
            // copy.pathFlaechen.
            if (copy.PathFlaechen != null)
            {
                pathFlaechen = new List<PathGeometry>();
                foreach (var flaeche in copy.PathFlaechen)
                {
                    // PathGeometry.Clone returns a modifiable deep copy, so later edits to the
                    // copy's figures do not reach the original geometry.
                    pathFlaechen.Add(flaeche.Clone());
                }
            }
            if (copy.DuebelGruppe != null)
            {
                duebelGruppe = new List<Duebel>();
                foreach (var duebel in copy.DuebelGruppe)
                {
                    // Each Duebel is rebuilt through its copy constructor rather than sharing the
                    // source's instance.
                    duebelGruppe.Add(new Duebel(duebel));
                }
            }
            
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds the report by string concatenation in this order: group members, acting force and
        /// spacings, critical distances, areas, factors, resistances. Doubles use their default
        /// ToString, so the decimal separator follows the current culture. Null lists are skipped
        /// rather than causing an exception.
        /// </summary>
        public override string ToString()
        {
            string st = "";
            st += "Dübel: ";
            if (duebelGruppe != null)
            {
                foreach (Duebel item in duebelGruppe)
                {
                    // Every number is followed by ", ", including the last one; anchors 1 and 3
                    // give "Dübel: 1, 3, ".
                    st += item.DuebelNummer + ", ";
                }
            }
            st += "\n";
            st += "FgEd: " + fEd + " kN\n";
            st += "s (mittel): " + sMittel + " mm";
            st += "\n";
            st += "cMax: " + cMax + " mm\n";
            st += "sMax: " + sMax + " mm\n";
            st += "Factor: " + factor + "\n";
            st += "\n";
            st += "ccrStrich: " + ccrStrich + " mm\n";
            st += "scrStrich: " + scrStrich + " mm\n";
            st += "hefStrich: " + hefStrich + " mm\n";
            st += "cMin: " + cMin + " mm\n";
            st += "\n";
            st += "F0Rkp: " + f0Rkp + " kN\n";
            st += "A0N: " + a0N + " mm²\n";
            st += "AN: " + aN + " mm²\n";
            if (pathFlaechen != null)
            {
                foreach (var flaeche in pathFlaechen)
                {

                    // GetArea computes the area of each outline every time the report is built.
                    st += "Fläche: " + flaeche.GetArea() + " mm²\n";
                }
            }
            st += "(letzte Fläche = Gesamtfläche AN) \n";
            st += "\n";
            st += "psi_A: " + psi_A + "\n";
            st += "tau_rkc: " + tau_rkc + " \n";
            st += "psi_0gN: " + psi_0gN + "\n";
            st += "psi_gN: " + psi_gN + "\n";
            st += "psi_s: " + psi_s + "\n";
            st += "psi_re: " + psi_re + "\n";
            st += "dist_ex: " + dist_ex + "\n";
            st += "dist_ey: " + dist_ey + "\n";
            st += "psi_ecx: " + psi_ecx + "\n";
            st += "psi_ecy: " + psi_ecy + "\n";
            st += "\n";
            st += "FRk: " + fRk + " kN\n";
            st += "FRd: " + fRd + " kN\n";
            // The stored ratio becomes a percentage: a statusFd of 0.75 prints "StatusFd: 75 %".
            st += "StatusFd: " + statusFd*100 + " %\n";

            return st;
        }

    }
}
