/*
 * Appends the tension, shear and design-method-B chapters of a printed report to a MigraDoc
 * Document, and decides which individual check sections appear. Each public method opens a new
 * page in the document's last section, writes a localized Heading2 that doubles as a bookmark plus
 * an "ersterTitel" intro, then calls the numbered print helpers in a fixed order. Which helpers
 * run, and with which result lists, is read from the shared static printingEinwirkung result, from
 * MainWindow.mainViewModel (the selected anchor and the SelectedLaengeAusdruck output setting)
 * and, in one case, from ivm. All writing goes to document.LastSection, so the document needs at
 * least one section before any of these methods is called.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AnchorDesign.View.ViewModels;
using System.Windows.Threading;
using PdfSharp.Drawing;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using System.Windows.Forms;
using System.Windows.Ink;
using AnchorDesign.View.Views;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;

namespace AnchorDesign.View.Views
{
    public partial class DruckEditor
    {
        #region Nachweis Zugbeanspruchung
        #region Bemessung

        /// <summary>
        /// Writes the tension chapter in this order: steel failure, concrete cone, then pull-out or
        /// combined failure, then splitting. The action type picks dynamic or static helpers, and
        /// SelectedLaengeAusdruck setting Id 2 adds the non-governing variants next to the
        /// governing one.
        /// </summary>
        public static void print3_Zugnachweise(Document document)
        {
            // The page break puts the chapter heading at the top of a fresh page, and it goes into
            // the last section, so everything below lands after whatever was printed before.
            document.LastSection.AddPageBreak();
            // The localized heading text is also the bookmark name, so one PrintLanguage key gives
            // both the visible title and its PDF outline entry.
            document.LastSection
                .AddParagraph(PrintLanguage["Nachweise_bei_Zugbeanspruchung"].ToString(), "Heading2")
                .AddBookmark(PrintLanguage["Nachweise_bei_Zugbeanspruchung"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Zugbeanspruchung"].ToString(), "ersterTitel");

            // Action type Id 3 sends every check to the dynamic (fatigue) print variants, and any
            // other Id falls through to the static helpers in the else branch.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3 /*dynamic*/)
            {
                // The anchor's Property_fatigueBemI flag picks between the two fatigue method
                // variants, and it decides both the steel failure section and, further down, the
                // pull-out section.
                if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    //Stahlversagen
                    print312_StahlversagenZug_DynaI(document);
                }
                else
                {
                    print313_StahlversagenZug_DynaII(document);
                }

                //Betonausbruch
                if (printingEinwirkung.Ergebnis.MassgBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgBetonausbruch_hef.StatusFd)
                {
                    print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.Betonausbrueche, true, false);
                    // Only with output setting Id 2 is the second list appended after the first,
                    // so each concrete cone variant then appears once.
                    if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                    {
                        print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);
                    }
                }
                else
                {
                    // Here the _hef list leads, and the plain list is added later under setting Id
                    // 2 only when the scan below finds a qualifying entry.
                    print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);
                    if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                    {
                        // Becomes true as soon as one entry of Betonausbrueche has a HefStrich
                        // below the anchor's Av_hef; an empty list leaves it false, and then the
                        // plain list is not printed.
                        bool BoolBetonausbrecheRichtig = false;
                        for (int i = 0; i < printingEinwirkung.Ergebnis.Betonausbrueche.Count(); i = i + 1)
                        {
                            // Example: with Av_hef 90 and HefStrich values 95, 80, 100, the second
                            // entry satisfies 80 < 90, so the flag is set and the loop stops. If
                            // all values are 90 or more, the plain list is skipped.
                            if (printingEinwirkung.Ergebnis.Betonausbrueche[i].HefStrich < MainWindow.mainViewModel.SelectedAnchor.Av_hef)
                            {
                                BoolBetonausbrecheRichtig = true;
                                break;
                            }
                        }
                        if (BoolBetonausbrecheRichtig)
                        {
                            // Printed after the _hef list, so in this branch the report order is
                            // the reverse of the branch above.
                            print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.Betonausbrueche, true, false);
                        }
                    }
                }
                // The single-anchor _hef list is printed only when Ergebnis.Gruppenversagen is
                // false. Its call is the only print322 call that passes true as the fourth
                // argument.
                if (!printingEinwirkung.Ergebnis.Gruppenversagen)
                {
                    print322_Betonausbruch_Dyna(document, printingEinwirkung.Ergebnis.BetonausbruecheEinzel_hef, false, true);
                }

                //Herausziehen
                if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    if (ivm.SelectedAnchorType.AnkerID == 93000)
                    {
                        print342_Herausziehen_Dyna_VMZ(document);
                    }
                }
                else
                {
                    // Fatigue method II always prints its own pull-out section, whatever the
                    // anchor type.
                    print343_Herausziehen_DynaII(document);
                }

                //Betonspalten
                //Oneway oder allways
                if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt != null && printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 0)
                {
                    // Keeps only the digit characters of the governing load case name and parses
                    // them as the split direction. For example "LF2" gives 2, while "LF12" gives
                    // 12, which matches neither branch below. The name must contain at least one
                    // digit, because int.Parse rejects an empty string with a FormatException.
                    int Spaltenrichtung = int.Parse(string.Join("", printingEinwirkung.Ergebnis.MassgSpaltenGesamt.NameMassgLF.Where(c => char.IsDigit(c))));
                    // Direction 1 is printed when it governs, or under setting Id 2 whichever
                    // direction governs.
                    if (Spaltenrichtung == 1 || MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    {
                        // Both split calls pass the _hef lists, and the third argument tells the
                        // helper which direction it prints.
                        print352_Betonspalten_Dyna(document, printingEinwirkung.Ergebnis.Spalten1_hef, 1, false);
                    }
                    // Direction 2 also requires the anchor's Property_Spalten2 flag, so for
                    // anchors without it only direction 1 can appear, even under setting Id 2.
                    if (MainWindow.mainViewModel.SelectedAnchor.Property_Spalten2 && (Spaltenrichtung == 2 || MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2))
                    {
                        print352_Betonspalten_Dyna(document, printingEinwirkung.Ergebnis.Spalten2_hef, 2, false);
                    }
                }
                else //ohne Nachweis
                {
                    // Reached when no governing split result exists or its StatusFd is zero or
                    // below. The static branch uses the same no-check helper.
                    print353_Betonspalten_ohneNachweis(document);
                }
            }
            else
            {
                // Static actions: steel failure is always printed first, with no condition.
                print311_StahlversagenZug(document);

                // Same lead-and-append logic as the dynamic concrete cone above, but printed
                // through print321 instead of print322.
                if (printingEinwirkung.Ergebnis.MassgBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgBetonausbruch_hef.StatusFd)
                {
                    print321_Betonausbruch(document, printingEinwirkung.Ergebnis.Betonausbrueche, true, false);
                    if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                    {
                        print321_Betonausbruch(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);
                    }
                }
                else
                {
                    print321_Betonausbruch(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);
                    if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                    {
                        bool BoolBetonausbrecheRichtig = false;
                        // Repeats the dynamic scan: any HefStrich below Av_hef lets the plain list
                        // follow the _hef list.
                        for (int i = 0; i < printingEinwirkung.Ergebnis.Betonausbrueche.Count(); i = i + 1)
                        {
                            if (printingEinwirkung.Ergebnis.Betonausbrueche[i].HefStrich < MainWindow.mainViewModel.SelectedAnchor.Av_hef)
                            {
                                BoolBetonausbrecheRichtig = true;
                                break;
                            }
                        }
                        if (BoolBetonausbrecheRichtig)
                        {
                            print321_Betonausbruch(document, printingEinwirkung.Ergebnis.Betonausbrueche, true, false);
                        }
                    }
                }
                if (!printingEinwirkung.Ergebnis.Gruppenversagen)
                {
                    // The single-anchor concrete cone is printed only when no group failure was
                    // found, as in the dynamic branch.
                    print321_Betonausbruch(document, printingEinwirkung.Ergebnis.BetonausbruecheEinzel_hef, false, true);
                }

                // The pull-out check has three exclusive cases. Chemical anchors get combined
                // pull-out and concrete failure; other anchors get a pull-out section when
                // StatusNdp is above zero; otherwise a no-check notice is printed.
                if (MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    //Kombiversagen
                    if (printingEinwirkung.Ergebnis.MassgKombBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgKombBetonausbruch_hef.StatusFd)
                    {
                        // Combined failure follows the concrete cone ordering rule: the list whose
                        // governing StatusFd is lower leads, and setting Id 2 appends the other.
                        print33_Kombiversagen(document, printingEinwirkung.Ergebnis.KombBetonausbrueche, true);
                        if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                        {
                            print33_Kombiversagen(document, printingEinwirkung.Ergebnis.KombBetonausbrueche_hef, false);
                        }
                    }
                    else
                    {
                        print33_Kombiversagen(document, printingEinwirkung.Ergebnis.KombBetonausbrueche_hef, false);
                        if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                        {
                            // Plays the same role as BoolBetonausbrecheRichtig in the concrete
                            // cone scan: any KombBetonausbrueche entry with HefStrich below Av_hef
                            // lets that list be printed.
                            bool BoolHerausziehenRichtig = false;
                            for (int i = 0; i < printingEinwirkung.Ergebnis.KombBetonausbrueche.Count(); i = i + 1)
                            {
                                if (printingEinwirkung.Ergebnis.KombBetonausbrueche[i].HefStrich < MainWindow.mainViewModel.SelectedAnchor.Av_hef)
                                {
                                    BoolHerausziehenRichtig = true;
                                    break;
                                }
                            }
                            if (BoolHerausziehenRichtig)
                            {
                                print33_Kombiversagen(document, printingEinwirkung.Ergebnis.KombBetonausbrueche, true);
                            }
                        }
                    }
                }
                else if (printingEinwirkung.Ergebnis.StatusNdp > 0)
                {
                    //Herausziehen
                    print341_Herausziehen(document);
                }
                else
                {
                    //ohne Nachweis
                    print344_Herausziehen_ohneNachweis(document);
                }

                //Betonspalten
                //Oneway oder allways
                if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt != null && printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 0)
                {
                    // Same digit extraction as in the dynamic branch; the static branch prints
                    // through print351 with the same direction rules.
                    int Spaltenrichtung = int.Parse(string.Join("", printingEinwirkung.Ergebnis.MassgSpaltenGesamt.NameMassgLF.Where(c => char.IsDigit(c))));
                    if (Spaltenrichtung == 1 || MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    {
                        print351_Betonspalten(document, printingEinwirkung.Ergebnis.Spalten1_hef, 1, false);
                    }
                    if (MainWindow.mainViewModel.SelectedAnchor.Property_Spalten2 && (Spaltenrichtung == 2 || MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2))
                    {
                        print351_Betonspalten(document, printingEinwirkung.Ergebnis.Spalten2_hef, 2, false);
                    }
                }
                else //ohne Nachweis
                {
                    // No split check applies when the governing result is null or its StatusFd is
                    // not positive.
                    print353_Betonspalten_ohneNachweis(document);
                }
            }
        }
        #endregion Bemessung
        #endregion Nachweis Zugbeanspruchung

        #region Nachweis Querbeanspruchung
        #region Bemessung

        /// <summary>
        /// Writes the shear chapter. For static actions it prints steel failure, lever arm, pryout,
        /// combined pryout and concrete edge failure; dynamic actions print a much shorter set.
        /// </summary>
        public static void print4_Querzugnachweise(Document document)
        {
            document.LastSection.AddPageBreak();
            document.LastSection
                .AddParagraph(PrintLanguage["Nachweise_bei_Querbeanspruchung"].ToString(), "Heading2")
                .AddBookmark(PrintLanguage["Nachweise_bei_Querbeanspruchung"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_bei_Querbeanspruchung"].ToString(), "ersterTitel");

            if (printingEinwirkung.SelectedEinwirkung.Id == 3 /*dynamic*/)
            {
                if (MainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    //Stahlversagen
                    print412_StahlversagenQuerzug_DynaI(document);

                    //Pryout
                    if (printingEinwirkung.Ergebnis.Versagenstyp == (int)Backend.Versagenstyp.Pryout || MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    {
                        // Pryout follows the concrete cone rule from the tension chapter: the list
                        // with the lower governing StatusFd leads. Setting Id 2 appends the other
                        // list, the plain one only if an entry has HefStrich below Av_hef.
                        if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgPryoutBetonausbruch_hef.StatusFd)
                        {
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche, true);
                            if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                            {
                                print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche_hef, false);
                            }
                        }
                        else
                        {
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche_hef, false);
                            if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                            {
                                bool BoolBetonausbrecheRichtig = false;
                                for (int i = 0; i < printingEinwirkung.Ergebnis.PryoutBetonausbrueche.Count(); i = i + 1)
                                {
                                    if (printingEinwirkung.Ergebnis.PryoutBetonausbrueche[i].HefStrich < MainWindow.mainViewModel.SelectedAnchor.Av_hef)
                                    {
                                        BoolBetonausbrecheRichtig = true;
                                        break;
                                    }
                                }
                                if (BoolBetonausbrecheRichtig)
                                {
                                    print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche, true);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Under method II the dynamic shear chapter ends after this single section.
                    print413_StahlversagenQuerzug_DynaII(document);
                }
            }
            else
            {
                //Stahlversagen
                print411_StahlversagenQuerzug(document);

                // BoolCalcBiegung chooses between the full lever-arm check and its no-check
                // notice, so exactly one of the two always appears.
                if (printingEinwirkung.Ergebnis.BoolCalcBiegung)
                {
                    print42_StahlversagenQuerzugHebelarm(document);
                }
                else
                {
                    print42_StahlversagenQuerzugHebelarm_ohneNachweis(document);
                }

                //Pryout
                if (printingEinwirkung.Ergebnis.Versagenstyp == (int)Backend.Versagenstyp.Pryout || MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                {
                    // Entered when pryout is the governing failure type or setting Id 2 is active.
                    // It then applies the same leading-list rule as the dynamic branch.
                    if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruch.StatusFd < printingEinwirkung.Ergebnis.MassgPryoutBetonausbruch_hef.StatusFd)
                    {
                        print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche, true);
                        if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                        {
                            print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche_hef, false);
                        }
                    }
                    else
                    {
                        print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche_hef, false);
                        if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                        {
                            bool BoolBetonausbrecheRichtig = false;
                            for (int i = 0; i < printingEinwirkung.Ergebnis.PryoutBetonausbrueche.Count(); i = i + 1)
                            {
                                if (printingEinwirkung.Ergebnis.PryoutBetonausbrueche[i].HefStrich < MainWindow.mainViewModel.SelectedAnchor.Av_hef)
                                {
                                    BoolBetonausbrecheRichtig = true;
                                    break;
                                }
                            }
                            if (BoolBetonausbrecheRichtig)
                            {
                                print43_PryoutBetonausbruch(document, printingEinwirkung.Ergebnis.PryoutBetonausbrueche, true);
                            }
                        }
                    }
                }
                // Because && binds tighter than ||, this reads as "Kombiniertepryout governs, or
                // setting Id 2 together with a chemical anchor". So when combined pryout governs
                // it is printed for any anchor type, while setting Id 2 adds it only for chemical
                // anchors.
                if (printingEinwirkung.Ergebnis.Versagenstyp == (int)Backend.Versagenstyp.Kombiniertepryout || MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2 && MainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    // Same leading-list rule, applied to the pull-out pryout lists; the scan below
                    // checks PryoutHerausziehen for any HefStrich below Av_hef.
                    if (printingEinwirkung.Ergebnis.MassgPryoutHerausziehen.StatusFd < printingEinwirkung.Ergebnis.MassgPryoutHerausziehen_hef.StatusFd)
                    {
                        print44_PryoutHerausziehen(document, printingEinwirkung.Ergebnis.PryoutHerausziehen, true);
                        if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                        {
                            print44_PryoutHerausziehen(document, printingEinwirkung.Ergebnis.PryoutHerausziehen_hef, false);
                        }
                    }
                    else
                    {
                        print44_PryoutHerausziehen(document, printingEinwirkung.Ergebnis.PryoutHerausziehen_hef, false);
                        if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) //beide in den Nachweisen angeben (bei 'alle' aber nur falscher)
                        {
                            bool BoolHerausziehenRichtig = false;
                            for (int i = 0; i < printingEinwirkung.Ergebnis.PryoutHerausziehen.Count(); i = i + 1)
                            {
                                if (printingEinwirkung.Ergebnis.PryoutHerausziehen[i].HefStrich < MainWindow.mainViewModel.SelectedAnchor.Av_hef)
                                {
                                    BoolHerausziehenRichtig = true;
                                    break;
                                }
                            }
                            if (BoolHerausziehenRichtig)
                            {
                                print44_PryoutHerausziehen(document, printingEinwirkung.Ergebnis.PryoutHerausziehen, true);
                            }
                        }
                    }
                }

                //Betonkantenbruch
                if (printingEinwirkung.Ergebnis.StatusVdc > 0)
                {
                    // With setting Id 2, every calculated case of every edge is printed, and each
                    // non-null edge list starts on a new page. The last argument numbers the edge:
                    // 1 for Rechts, 2 Oben, 3 Links, 4 Unten, matching the switch below.
                    if (MainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    {
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts != null)
                        {
                            document.LastSection.AddPageBreak();
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts.Count(); i = i + 1)
                            {
                                // Each case prints its edge failure list followed by its anchor
                                // forces, so each case's two sections stay together in the report.
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche, 1);
                                print45_Duebelkraefte(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[i]);
                            }
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben != null)
                        {
                            document.LastSection.AddPageBreak();
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben.Count(); i = i + 1)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[i].Betonkantenbrueche, 2);
                                print45_Duebelkraefte(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[i]);
                            }
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks != null)
                        {
                            document.LastSection.AddPageBreak();
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks.Count(); i = i + 1)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche, 3);
                                print45_Duebelkraefte(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[i]);
                            }
                        }
                        if (printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten != null)
                        {
                            document.LastSection.AddPageBreak();
                            for (int i = 0; i < printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten.Count(); i = i + 1)
                            {
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche, 4);
                                print45_Duebelkraefte(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[i]);
                            }
                        }
                    }
                    else
                    {
                        // Otherwise only the governing case of the governing edge is printed,
                        // without anchor forces. MassgRand is cast to eRand and the matching
                        // MassgFall index selects the case, and a MassgRand outside the four
                        // members prints nothing. Example: Links with MassgFallLinks 2 prints
                        // FaelleBetonkantenbruchLinks[2] with edge number 3.
                        switch ((eRand)printingEinwirkung.Ergebnis.MassgRand)
                        {
                            case eRand.Rechts:
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchRechts[printingEinwirkung.Ergebnis.MassgFallRechts].Betonkantenbrueche, 1);
                                break;
                            case eRand.Oben:
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchOben[printingEinwirkung.Ergebnis.MassgFallOben].Betonkantenbrueche, 2);
                                break;
                            case eRand.Links:
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchLinks[printingEinwirkung.Ergebnis.MassgFallLinks].Betonkantenbrueche, 3);
                                break;
                            case eRand.Unten:
                                print45_Betonkantenbruch(document, printingEinwirkung.Ergebnis.FaelleBetonkantenbruchUnten[printingEinwirkung.Ergebnis.MassgFallUnten].Betonkantenbrueche, 4);
                                break;
                        }
                    }
                }
                else //ohne Nachweis
                {
                    // A StatusVdc of zero or below means edge failure is not checked, so only a
                    // notice is printed.
                    print45_Betonkantenbruch_ohneNachweis(document);
                }
            }
        }

        #endregion Bemessung
        #endregion Nachweis Querbeanspruchung

        #region Nachweise Bemessungsverfahren B
        #region Bemessung

        /// <summary>
        /// Writes the chapter for design method B: the tension concrete check from the _hef list,
        /// then the lever-arm check or its notice. A separate chapter for redundant non-structural
        /// systems follows.
        /// </summary>
        public static void print7_AllDirections(Document document)
        {
            // Like the other chapters, it starts on a new page with a bookmarked Heading2 followed
            // by an "ersterTitel" intro.
            document.LastSection.AddPageBreak();
            document.LastSection.AddParagraph(PrintLanguage["Nachweise_Bemessungsverfahren_B"].ToString(), "Heading2").AddBookmark(PrintLanguage["Nachweise_Bemessungsverfahren_B"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Erforderliche_Nachweise_des_Bemessungsverfahrens_B"].ToString(), "ersterTitel");

            //Betonausbruch Zug
            print71_Tragfaehigkeit(document, printingEinwirkung.Ergebnis.Betonausbrueche_hef, false, false);

            //Stahlversagen Querzugkraft & Hebelarm
            if (printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                // When bending is calculated, the method-B lever-arm section takes the place of
                // print42, while the no-check notice is shared with the shear chapter.
                print72_StahlversagenQuerzugHebelarm(document);
            }
            else
            {
                print42_StahlversagenQuerzugHebelarm_ohneNachweis(document);
            }

            // This heading starts no new page, so the redundancy chapter follows directly after
            // the previous section on the same page.
            document.LastSection.AddParagraph(PrintLanguage["Nachweise_Redundante_nicht_tragende_Systeme"].ToString(), "Heading2").AddBookmark(PrintLanguage["Nachweise_Redundante_nicht_tragende_Systeme"].ToString());
            // A paragraph holding one space adds a blank line between the heading and the title.
            document.LastSection.AddParagraph(" ");
            // The title joins a localized text with a fixed reference to a technical report and
            // its chapter, and the word for chapter also comes from PrintLanguage.
            document.LastSection.AddParagraph(PrintLanguage["Nachweis_des_Grenzwertes_fuer_redundante_nichttragende_Systeme"].ToString() + " (CEN/TR 17079:2018, " + PrintLanguage["Kapitel"].ToString() + " 4.5)", "ersterTitel");

            // The redundancy check itself is printed last, under the heading and title written
            // just above.
            print73_Nachweis_Redundanz(document);
        }
        #endregion Bemessung
        #endregion Nachweise Bemessungsverfahren B
    }
}
