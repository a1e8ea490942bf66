/*
 * The anchor group patterns (AppStatics.AnkerGruppenListe), written from their users: the ID is
 * 1, the number of anchors (10xxx: the full 3x3 grid), the variant, the number of slotted holes
 * (AnkerGruppenAction reads this digit) and the direction 1-4 (AnkerGruppenAction turns a group
 * by 90 degrees to the next ID). The first entry is the single anchor (CalcMethodAction's
 * fallback), entry 29 the 2x2 group the start shows, 18301 the circle that AnkerGruppenAction
 * lays out itself, and the last one, 90000, the free layout of the 2D editor: one anchor in
 * column and row 0 (AnkerGruppenAction keeps the axis distances for it) until the editor places
 * its holes. A hole gives its
 * column (AchsX) and row (AchsY); EingabeActionAbt places it from the axis distances, of which
 * AnkerGruppenAction offers at most three per direction.
 */
using AnchorDesign.Backend;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AnchorDesign.Statics
{
    public abstract partial class AppStatics
    {
        private static ObservableCollection<AnkerGruppe> AnkerGruppenListen()
        {
            ObservableCollection<AnkerGruppe> liste = new ObservableCollection<AnkerGruppe>();
            // r = round hole, h = slotted hole along x, v = slotted hole along y
            addAnkerGruppe(liste, 11101, 1, "0,0,r");
            addAnkerGruppe(liste, 10101, 4, "0,0,r 1,0,r 2,0,r 0,1,r 1,1,r 2,1,r 0,2,r 1,2,r 2,2,r");
            addAnkerGruppe(liste, 12101, 4, "0,0,r 1,0,r");
            addAnkerGruppe(liste, 12211, 4, "0,0,r 1,0,h");
            addAnkerGruppe(liste, 13101, 4, "0,0,r 1,0,r 2,0,r");
            addAnkerGruppe(liste, 13211, 4, "0,0,r 1,0,r 2,0,h");
            addAnkerGruppe(liste, 13321, 4, "0,0,h 1,0,r 2,0,h");
            addAnkerGruppe(liste, 13421, 4, "0,0,r 1,0,h 2,0,h");
            addAnkerGruppe(liste, 14101, 4, "0,0,r 1,0,r 0,1,r 1,1,r");
            addAnkerGruppe(liste, 14221, 4, "0,0,r 1,0,h 0,1,r 1,1,h");
            addAnkerGruppe(liste, 16101, 4, "0,0,r 1,0,r 2,0,r 0,1,r 1,1,r 2,1,r");
            addAnkerGruppe(liste, 16221, 4, "0,0,r 1,0,r 2,0,h 0,1,r 1,1,r 2,1,h");
            addAnkerGruppe(liste, 16331, 4, "0,0,r 1,0,v 0,1,r 1,1,v 0,2,r 1,2,v");
            addAnkerGruppe(liste, 16441, 4, "0,0,h 1,0,r 2,0,h 0,1,h 1,1,r 2,1,h");
            addAnkerGruppe(liste, 18101, 4, "0,0,r 1,0,r 2,0,r 0,1,r 2,1,r 0,2,r 1,2,r 2,2,r");
            addAnkerGruppe(liste, 18251, 4, "0,0,r 1,0,h 2,0,h 0,1,r 2,1,h 0,2,r 1,2,h 2,2,h");
            addAnkerGruppe(liste, 18301, 1, "0,0,r 1,0,r 2,0,r 0,1,r 2,1,r 0,2,r 1,2,r 2,2,r");
            liste.Add(new AnkerGruppe() { ID = 90000, Picture = "Images/Ankerplatten/Ankereditor/AnkerEditor.png", Loecher = new List<Loch>() { new Loch(0, 0, 0, 0) } });
            return liste;
        }

        // adds the group in direction 1 and its turns by 90 degrees (IDs +1, +2, +3)
        private static void addAnkerGruppe(ObservableCollection<AnkerGruppe> liste, int id, int richtungen, string loecher)
        {
            List<int[]> pos = loecher.Split(' ').Select(s => s.Split(',')).Select(p => new int[] { int.Parse(p[0]), int.Parse(p[1]), p[2] == "r" ? 0 : p[2] == "h" ? 1 : 2 }).ToList();
            for (int richtung = 1; richtung <= richtungen; richtung++)
            {
                AnkerGruppe gruppe = new AnkerGruppe();
                gruppe.ID = id + richtung - 1;
                gruppe.Picture = "Images/Ankerplatten/Ankergruppen/" + gruppe.ID + ".png";
                gruppe.Direction = richtung;
                gruppe.AnzSx = pos.Max(p => p[0]);
                gruppe.AnzSy = pos.Max(p => p[1]);
                foreach (int[] p in pos)
                {
                    LochDim loch = p[2] == 0 ? new LochDim(1, 1, true) : p[2] == 1 ? new LochDim(2.5, 1, false) : new LochDim(1, 2.5, false);
                    gruppe.Loecher.Add(new Loch(loch, new LochDim(loch), null, 0, 0, p[1], p[0]));
                }
                liste.Add(gruppe);
                // turn as AnkerGruppenAction does: the new column is the last row minus the row,
                // the new row the column; a slotted hole changes its axis
                int maxY = gruppe.AnzSy;
                pos = pos.Select(p => new int[] { maxY - p[1], p[0], p[2] == 0 ? 0 : 3 - p[2] }).ToList();
            }
        }
    }
}
