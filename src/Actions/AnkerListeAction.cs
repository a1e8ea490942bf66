/*
 * Rebuilds the anchor list shown in the input view from the full catalogue in
 * AppStatics.AnkerListe. Only anchors that match the filter checkboxes of the input view model are
 * kept, and the method then settles which anchor and steel grade stay selected. The command keeps
 * the last anchor id and steel grade id in public fields, so that after the list is cleared and
 * refilled the same anchor can be selected again if it still passes the filter. If it does not,
 * the first remaining anchor is chosen instead. If nothing passes, the last catalogue anchor is
 * chosen, and follow-up actions recompute the dependent inputs.
 */
using System;
using System.Linq;
using System.Windows.Input;
using AnchorDesign.Backend;
using AnchorDesign.Statics;

namespace AnchorDesign.Actions
{
    public class AnkerListeAction : ICommand
    {
        /// <summary>
        /// Speichert den letzten Ankertyp als Id, ist notwendig für den Vergleich
        /// </summary>     
        public int alteAnkerid = -1;
        /// <summary>
        /// Id of the last selected steel grade (AnkermaterialID). A value of 0 or less means none,
        /// and the fallback in Execute then adopts the first grade of the newly selected anchor.
        /// </summary>
        public int alteStahlsorte = -1;
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Fills the list with a preferred anchor to select again. The given id only survives when
        /// no anchor is selected or LadevorgangAktiv is set, because Execute otherwise overwrites
        /// alteAnkerid with the current selection before filtering.
        /// </summary>
        public void LadeAnkerListe(int ankerId)
        {
            alteAnkerid = ankerId;
            Execute(null);
        }

        public void Execute(object parameter)
        {
            // Takes a snapshot of all filter flags. The first ten are category checkboxes in four
            // groups, and the last six are property checkboxes.
            bool chemischChecked = MainWindow.mainViewModel.InputViewModel.ChemieAnkerListe;
            bool mechanischChecked = MainWindow.mainViewModel.InputViewModel.MechanischeAnkerListe;

            bool vorsteckmontageChecked = MainWindow.mainViewModel.InputViewModel.VorsteckAnkerListe;
            bool durchsteckmontageChecked = MainWindow.mainViewModel.InputViewModel.DurchsteckAnkerListe;

            bool aussengewindeChecked = MainWindow.mainViewModel.InputViewModel.AussenGewindeAnkerListe;
            bool innengewindeChecked = MainWindow.mainViewModel.InputViewModel.InnenGewindeAnkerListe;
            bool ohnegewindeChecked = MainWindow.mainViewModel.InputViewModel.OhneGewindeAnkerListe;

            bool bolzenkopfChecked = MainWindow.mainViewModel.InputViewModel.BolzenkopfAnkerListe;
            bool schraubenkopfChecked = MainWindow.mainViewModel.InputViewModel.SchraubenkopfAnkerListe;
            bool senkkopfChecked = MainWindow.mainViewModel.InputViewModel.SenkkopfAnkerListe;

            bool gerissenChecked = MainWindow.mainViewModel.InputViewModel.PropGerissenAnkerListe;
            bool ungerissenChecked = MainWindow.mainViewModel.InputViewModel.PropUngerissenAnkerListe;
            bool seismicChecked = MainWindow.mainViewModel.InputViewModel.PropSeismicAnkerListe;
            bool brandChecked = MainWindow.mainViewModel.InputViewModel.PropBrandAnkerListe;
            bool combinedChecked = MainWindow.mainViewModel.InputViewModel.PropMehrfachAnkerListe;
            bool dynamicChecked = MainWindow.mainViewModel.InputViewModel.PropDynamicAnkerListe;

            // A null parameter also sets the AlleEigenschaftenListe checkbox. It becomes true only
            // when all ten category boxes are ticked; the property flags play no part in it.
            if (parameter == null)//Einstiegsliste wird aufgerufen
            {
                if (chemischChecked && mechanischChecked && vorsteckmontageChecked && durchsteckmontageChecked && aussengewindeChecked
                 && innengewindeChecked && ohnegewindeChecked && bolzenkopfChecked && schraubenkopfChecked && senkkopfChecked)
                {
                    MainWindow.mainViewModel.InputViewModel.AlleEigenschaftenListe = true;
                }
                else
                {
                    MainWindow.mainViewModel.InputViewModel.AlleEigenschaftenListe = false;
                }
            }
            // Remembers the current anchor and steel grade ids so they can be matched after the
            // list is rebuilt. This step is skipped while a load is active, so ids set beforehand
            // are kept.
            if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorType != null && !MainWindow.mainViewModel.LadevorgangAktiv)
            {
                alteAnkerid = MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID;
                if (MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial != null)
                {
                    alteStahlsorte = MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
                }
            }
            MainWindow.mainViewModel.InputViewModel.AnkerListe.Clear();
            Boolean AnkerVorhanden = false;
            // Iterates over a copy of the catalogue. Each anchor must pass every filter group
            // below in turn, and tempAdd carries the result from one group to the next.
            foreach (var AnkerCollection in AppStatics.AnkerListe.ToList())
            {
                bool tempAdd = false;

                // Within a category group, an anchor passes when at least one of its flags is set
                // and the matching box is ticked. Example: with only the chemisch box ticked, a
                // purely mechanical anchor has Chemisch false, and its Mechanisch flag meets an
                // unticked box, so it is dropped. If no box of a group is ticked, no anchor
                // passes.
                if ((AnkerCollection.Chemisch == chemischChecked && chemischChecked) || (AnkerCollection.Mechanisch == mechanischChecked && mechanischChecked))
                {
                    tempAdd = true;
                }
                if (tempAdd)
                {
                    tempAdd = false;
                    if ((AnkerCollection.Vorsteckmontage == vorsteckmontageChecked && vorsteckmontageChecked) || (AnkerCollection.Durchsteckmontage == durchsteckmontageChecked && durchsteckmontageChecked))
                    {
                        tempAdd = true;
                    }
                    if (tempAdd)
                    {
                        tempAdd = false;
                        if ((AnkerCollection.AussenGewinde == aussengewindeChecked && aussengewindeChecked) || (AnkerCollection.InnenGewinde == innengewindeChecked && innengewindeChecked) || (AnkerCollection.OhneGewinde == ohnegewindeChecked && ohnegewindeChecked))
                        {
                            tempAdd = true;
                        }
                        if (tempAdd)
                        {
                            tempAdd = false;                            
                            if ((AnkerCollection.BolzenKopf == bolzenkopfChecked && bolzenkopfChecked) || (AnkerCollection.SchraubenKopf == schraubenkopfChecked && schraubenkopfChecked) || (AnkerCollection.SenkKopf == senkkopfChecked && senkkopfChecked))
                            {
                                tempAdd = true;
                            }

                            if (tempAdd)
                            {
                                tempAdd = false;
                                // The property filters work the other way round. An unticked box
                                // imposes no condition, while a ticked box requires the anchor to
                                // have that property. PropSeismic, PropBrand, PropDynamic and
                                // PropMehrfach follow the same pattern below.
                                if ((gerissenChecked == true && AnkerCollection.PropGerissen == gerissenChecked) || gerissenChecked == false)
                                { 
                                    tempAdd = true; 
                                }
                                if (tempAdd)
                                {
                                    tempAdd = false;
                                    if ((seismicChecked == true && AnkerCollection.PropSeismic == seismicChecked) || seismicChecked == false)
                                    {
                                        tempAdd = true;
                                    }

                                    if (tempAdd)
                                    {
                                        tempAdd = false;
                                        if ((brandChecked == true && AnkerCollection.PropBrand == brandChecked) || brandChecked == false)
                                        {
                                            tempAdd = true;
                                        }
                                        if (tempAdd)
                                        {
                                            tempAdd = false;
                                            if ((dynamicChecked == true && AnkerCollection.PropDynamic == dynamicChecked) || dynamicChecked == false)
                                            {
                                                tempAdd = true;
                                            }

                                            if (tempAdd)
                                            {
                                                tempAdd = false;
                                                if ((combinedChecked == true && AnkerCollection.PropMehrfach == combinedChecked) || combinedChecked == false)
                                                {
                                                    tempAdd = true;
                                                }

                                                // An anchor flagged InternerAnker is removed,
                                                // whatever the filters say, unless AppStatics.intern
                                                // is set.
                                                if (AnkerCollection.InternerAnker && !AppStatics.intern)
                                                {
                                                    tempAdd = false;
                                                }
                                                if (tempAdd)
                                                {
                                                    // If the remembered anchor is still in the filtered
                                                    // list, it becomes the selected anchor again. Its
                                                    // steel grade selection is left as it is, and the
                                                    // fallback below is skipped.
                                                    if (alteAnkerid == AnkerCollection.AnkerID)
                                                    {
                                                        AnkerVorhanden = true;
                                                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorType = AnkerCollection;
                                                    }
                                                    MainWindow.mainViewModel.InputViewModel.AnkerListe.Add(AnkerCollection);
                                                }

                                            }
                                        }


                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Fallback for when the remembered anchor was filtered out or no anchor was
            // remembered.
            if (!AnkerVorhanden)
            {
                if (MainWindow.mainViewModel.InputViewModel.AnkerListe.Count > 0)
                {
                    int sortenVorhanden = -1;
                    // Takes the first filtered anchor and looks for the remembered grade among its
                    // StahlSorten. If no grade was remembered (id 0 or less), the first grade's id
                    // is adopted, so that grade matches at once. Example: with alteStahlsorte -1
                    // and grades 5 and 7, grade 5 is selected and alteStahlsorte becomes 5.
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorType = MainWindow.mainViewModel.InputViewModel.AnkerListe.FirstOrDefault();
                    
                    foreach (var item in MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.StahlSorten)
                    {
                        if (alteStahlsorte <= 0)
                        {
                            alteStahlsorte = item.AnkermaterialID;
                        }
                        if (item.AnkermaterialID == alteStahlsorte)
                        {
                            sortenVorhanden = alteStahlsorte;
                            MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial = item;
                            break;
                        }
                    }
                    // Reached when the new anchor lacks the remembered grade or has no grades at
                    // all. The material is cleared, EingabeActionAbt runs, and the method ends
                    // here without calling VerankerungstiefeAction.
                    if (sortenVorhanden < 0)
                    {
                        MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial = null;
                        new EingabeActionAbt().Execute(null);
                        return;
                    }

                }
                else
                {
                    // Reached when nothing passed the filters. The last anchor of the full
                    // catalogue is selected, even though it is not in the shown list, together
                    // with its first steel grade and first strength. This path relies on the
                    // catalogue holding at least one anchor whose first grade has at least one
                    // strength.
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorType = AppStatics.AnkerListe.Last();
                    MainWindow.mainViewModel.InputViewModel.AnchorStahlSorten = MainWindow.mainViewModel.InputViewModel.SelectedAnchorType.StahlSorten;
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial = MainWindow.mainViewModel.InputViewModel.AnchorStahlSorten.FirstOrDefault();
                    MainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten = MainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.Stahlfestigkeit;
                    MainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength = MainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten[0];
                    // Clears HefOptimiertChecked and sets HefUserChecked before
                    // VerankerungstiefeAction runs for the newly selected anchor.
                    MainWindow.mainViewModel.InputViewModel.HefOptimiertChecked = false;
                    MainWindow.mainViewModel.InputViewModel.HefUserChecked = true;
                    new VerankerungstiefeAction().Execute(null);
                }
            }
        }
    }
}
