/*
 * Builds the printed proof tables for three static checks: concrete cone failure, splitting and
 * concrete edge failure. Each print method adds one MigraDoc table to the document's last section
 * through nachweisTabelle, then adds a bold title row, one or more full-width formula rows, and
 * two blocks, each a header row followed by one value row per result entry. The helpers share a
 * fixed column layout in which column 0 is a narrow margin column, and columns 1 and 2 hold group
 * and anchor numbers only when more than one anchor exists. Values come from the passed result
 * lists and from the static printingEinwirkung and MainWindow.mainViewModel state.
 */
using AnchorDesign.Backend;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnchorDesign.View.Views
{
    /// <summary>
    /// Nachweise unter statischer Einwirkung: kegelförmiger Betonausbruch (3.2.1), Spalten (3.5.1) und Betonkantenbruch (4.5).
    /// Aufbau wie die Geschwister print322_Betonausbruch_Dyna, print352_Betonspalten_Dyna und print43_PryoutBetonausbruch.
    /// </summary>
    public partial class DruckEditor
    {
        #region Nachweis von Tab 3-2.1
        public static void print321_Betonausbruch(Document document, List<Betonausbruch> betonausbruch, bool hefStrich, bool einzelduebel)
        {
            // Without einzelduebel the title cites the standard's chapter through normText. With
            // einzelduebel it states that the least favourable anchor of the group is checked.
            Table table = nachweisTabelle(document);
            Paragraph p = titelZeile(table);
            if (!einzelduebel)
            {
                p.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString() + normText("7.2.1.4"));
            }
            else
            {
                p.AddText(PrintLanguage["Betonausbruch_wird_fuer_den_unguenstigsten_Anker_der_Gruppe_nachgewiesen."].ToString() +
                    " (" + PrintLanguage["EN_1992-4+Fachpublikationen"] + " )");
            }

            // The prime suffix marks the reduced effective depth in the formula, in the last
            // header and in the closing spacing line, so all three stay consistent with the
            // hefStrich flag.
            string h = hefStrich ? "'" : "";
            p = formelZeile(table);
            p.AddText("N"); p.AddFormattedText("Ed", "tief");
            p.AddText(" ≤ N"); p.AddFormattedText("Rd,c", "tief");
            p.AddText(" = N"); p.AddFormattedText("Rk,c", "tief");
            p.AddText(" / "); p.AddFormattedText("g", "symbol"); p.AddFormattedText("M,c", "tief");
            p = formelZeile(table);
            p.AddText("N"); p.AddFormattedText("Rk,c", "tief");
            p.AddText(" = N"); p.AddFormattedText("0", "hoch"); p.AddFormattedText("Rk,c", "tief");
            psiFaktoren(p, "A,N", "s,N", "re,N", "ec,N,x", "ec,N,y", "M,N");
            p = formelZeile(table);
            p.AddText("N"); p.AddFormattedText("0", "hoch"); p.AddFormattedText("Rk,c", "tief");
            p.AddText(" = k"); p.AddFormattedText("1", "tief");
            p.AddText(" · √f"); p.AddFormattedText("ck", "tief");
            p.AddText(" · h" + h); p.AddFormattedText("ef", "tief"); p.AddFormattedText("1.5", "hoch");
            p.AddSpace(10);
            p.AddFormattedText("y", "symbol"); p.AddFormattedText("A,N", "tief");
            p.AddText(" = A"); p.AddFormattedText("c,N", "tief");
            p.AddText(" / A"); p.AddFormattedText("0", "hoch"); p.AddFormattedText("c,N", "tief");

            // When there is one entry per anchor, the list is reordered by the Id of each entry's
            // first anchor, so the rows follow anchor order. Otherwise the list is printed as
            // passed.
            betonausbruch = sortiereNachAnker(betonausbruch);
            Row row = kopfZeile(table, out int spalte);
            kopfZelle(row, ref spalte, "N", "Ed", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "N", "Rd,c", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "N", "Rk,c", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "g", "M,c", "");
            kopfZelle(row, ref spalte, "b", "N,c", "");
            // The loop index i is passed to ankerZeile as the group number. Skipped entries still
            // use up their index, so the printed numbers can have gaps.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                // Entries whose utilisation is exactly 0.0 get no row in either block, and the
                // same test is repeated in the second loop so both blocks list the same entries.
                if (betonausbruch[i].StatusFd.Equals(0.0))
                {
                    continue;
                }
                row = ankerZeile(table, betonausbruch[i].DuebelGruppe, i, out spalte);
                row.Cells[spalte++].AddParagraph(betonausbruch[i].FgEd.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonausbruch[i].FRd.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonausbruch[i].FRk.ToString("0.00"));
                // The partial safety factor comes from the shared result, not from the entry, so
                // every row shows the same value.
                row.Cells[spalte++].AddParagraph(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));
                // The utilisation is bolded when it equals that of the governing cone failure
                // stored in the shared result.
                auslastung(row.Cells[spalte++].AddParagraph(), betonausbruch[i].StatusFd, printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt);
            }

            row = kopfZeile(table, out spalte);
            // The tab in "0\tRk,c" tells kopfZelle to set "0" as superscript and "Rk,c" as
            // subscript.
            kopfZelle(row, ref spalte, "N", "0\tRk,c", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "y", "A,N", "");
            kopfZelle(row, ref spalte, "y", "s,N", "");
            kopfZelle(row, ref spalte, "y", "re,N", "");
            kopfZelle(row, ref spalte, "y", "ec,N,x", "");
            kopfZelle(row, ref spalte, "y", "ec,N,y", "");
            kopfZelle(row, ref spalte, "y", "M,N", "");
            kopfZelle(row, ref spalte, "A", "c,N", PrintLanguage["mm2"].ToString());
            kopfZelle(row, ref spalte, "A", "0\tc,N", PrintLanguage["mm2"].ToString());
            kopfZelle(row, ref spalte, "h" + h, "ef", PrintLanguage["mm"].ToString());
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].StatusFd.Equals(0.0))
                {
                    continue;
                }
                row = ankerZeile(table, betonausbruch[i].DuebelGruppe, i, out spalte);
                row.Cells[spalte++].AddParagraph(betonausbruch[i].F0Rk.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_A.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_s.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_re.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_ecx.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_ecy.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_MN.ToString("0.00"));
                // Areas are rounded to one decimal and then formatted without decimals. For
                // example, 12345.67 becomes 12345.7 and prints as "12346".
                row.Cells[spalte++].AddParagraph(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                row.Cells[spalte++].AddParagraph(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                // With hefStrich the entry's own reduced depth is shown. Otherwise the depth
                // selected for the anchor in the view model is shown for every row.
                row.Cells[spalte++].AddParagraph((hefStrich ? betonausbruch[i].HefStrich : MainWindow.mainViewModel.SelectedAnchor.SelectedHef).ToString("0.#"));
            }
            // The closing line prints characteristic spacing and edge distance taken from the
            // first entry only.
            abstaendeZeile(table, betonausbruch, hefStrich, "cr,N");
        }
        #endregion

        #region Nachweis von Tab 3-5.1
        public static void print351_Betonspalten(Document document, List<Betonausbruch> betonausbruch, int spalten, bool hefStrich)
        {
            Table table = nachweisTabelle(document);
            Paragraph p = titelZeile(table);
            // A spalten value of 1 labels the check as x direction. Any other value labels it as y
            // direction.
            p.AddText(PrintLanguage["Betonspalten"].ToString() + normText("7.2.1.7") + " - " + (spalten == 1 ? PrintLanguage["xRicht"] : PrintLanguage["yRicht"]));

            p = formelZeile(table);
            p.AddText("N"); p.AddFormattedText("Ed", "tief");
            p.AddText(" ≤ N"); p.AddFormattedText("Rd,sp", "tief");
            p.AddText(" = N"); p.AddFormattedText("Rk,sp", "tief");
            p.AddText(" / "); p.AddFormattedText("g", "symbol"); p.AddFormattedText("M,sp", "tief");
            p = formelZeile(table);
            p.AddText("N"); p.AddFormattedText("Rk,sp", "tief");
            p.AddText(" = N"); p.AddFormattedText("0", "hoch"); p.AddFormattedText("Rk,sp", "tief");
            // The last factor is h,sp in place of M,N used in the cone check, and the N0Rk,sp
            // formula line is not printed here.
            psiFaktoren(p, "A,N", "s,N", "re,N", "ec,N,x", "ec,N,y", "h,sp");
            p = formelZeile(table);
            p.AddFormattedText("y", "symbol"); p.AddFormattedText("A,N", "tief");
            p.AddText(" = A"); p.AddFormattedText("c,N", "tief");
            p.AddText(" / A"); p.AddFormattedText("0", "hoch"); p.AddFormattedText("c,N", "tief");

            betonausbruch = sortiereNachAnker(betonausbruch);
            Row row = kopfZeile(table, out int spalte);
            kopfZelle(row, ref spalte, "N", "Ed", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "N", "Rd,sp", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "N", "Rk,sp", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "g", "M,sp", "");
            kopfZelle(row, ref spalte, "b", "N,sp", "");
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                // Unlike the cone check, every entry gets a row in the first block, including
                // those with no design resistance.
                row = ankerZeile(table, betonausbruch[i].DuebelGruppe, i, out spalte);
                if (betonausbruch[i].FRd > 0)
                {
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].FgEd.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].FRd.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].FRk.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(printingEinwirkung.Ergebnis.GammaMsp.ToString("0.00"));
                    auslastung(row.Cells[spalte++].AddParagraph(), betonausbruch[i].StatusFd, printingEinwirkung.Ergebnis.MassgSpaltenGesamt);
                }
                else
                {
                    // Five dashes fill the five value columns of the header so the row stays
                    // aligned when FRd is not positive.
                    for (int j = 0; j < 5; j++)
                    {
                        row.Cells[spalte++].AddParagraph("-");
                    }
                }
            }

            row = kopfZeile(table, out spalte);
            kopfZelle(row, ref spalte, "N", "0\tRk,sp", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "y", "A,N", "");
            kopfZelle(row, ref spalte, "y", "s,N", "");
            kopfZelle(row, ref spalte, "y", "re,N", "");
            kopfZelle(row, ref spalte, "y", "ec,N,x", "");
            kopfZelle(row, ref spalte, "y", "ec,N,y", "");
            kopfZelle(row, ref spalte, "y", "h,sp", "");
            kopfZelle(row, ref spalte, "A", "c,N", PrintLanguage["mm2"].ToString());
            kopfZelle(row, ref spalte, "A", "0\tc,N", PrintLanguage["mm2"].ToString());
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                // The second block lists only entries with positive design resistance, so its rows
                // can be fewer than those of the first block.
                if (betonausbruch[i].FRd > 0)
                {
                    row = ankerZeile(table, betonausbruch[i].DuebelGruppe, i, out spalte);
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].N0Rksp.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_A.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_s.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_re.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_ecx.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_ecy.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(betonausbruch[i].Psi_hsp.ToString("0.00"));
                    row.Cells[spalte++].AddParagraph(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                    row.Cells[spalte++].AddParagraph(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                }
            }
            abstaendeZeile(table, betonausbruch, hefStrich, "cr,sp");
        }
        #endregion

        #region Nachweis von Tab 4-5
        /// <summary>
        /// Betonkantenbruch am Rand rand (1 rechts, 2 oben, 3 links, 4 unten, wie eRand).
        /// </summary>
        public static void print45_Betonkantenbruch(Document document, List<Betonkantenbruch> betonkantenbruch, int rand)
        {
            Table table = nachweisTabelle(document);
            Paragraph p = titelZeile(table);
            p.AddText(PrintLanguage["Betonkantenbruch"] + normText("7.2.2.5"));
            // The integer rand is cast to eRand and its enum name forms the language key. For
            // example, rand 1 gives a key of the form "Rand_" followed by that enum member's name.
            p.AddText(" - " + PrintLanguage["Rand_" + ((eRand)rand).ToString()]);

            p = formelZeile(table);
            p.AddText("V"); p.AddFormattedText("Ed", "tief");
            p.AddText(" ≤ V"); p.AddFormattedText("Rd,c", "tief");
            p.AddText(" = V"); p.AddFormattedText("Rk,c", "tief");
            p.AddText(" / "); p.AddFormattedText("g", "symbol"); p.AddFormattedText("M,c", "tief");
            p = formelZeile(table);
            p.AddText("V"); p.AddFormattedText("Rk,c", "tief");
            p.AddText(" = V"); p.AddFormattedText("0", "hoch"); p.AddFormattedText("Rk,c", "tief");
            psiFaktoren(p, "A,V", "s,V", "h,V", "ec,V", "a,V", "re,V");
            p = formelZeile(table);
            p.AddText("V"); p.AddFormattedText("0", "hoch"); p.AddFormattedText("Rk,c", "tief");
            // No sorting or skipping is done for edge failure: each entry in the list gets a row
            // in both blocks in the order given.
            p.AddText(" = k"); p.AddFormattedText("T", "tief");
            p.AddText(" · k"); p.AddFormattedText("9", "tief");
            p.AddText(" · d"); p.AddFormattedText("nom", "tief"); p.AddFormattedText("a", "symbolhoch");
            p.AddText(" · l"); p.AddFormattedText("f", "tief"); p.AddFormattedText("b", "symbolhoch");
            p.AddText(" · √f"); p.AddFormattedText("ck", "tief");
            p.AddText(" · c"); p.AddFormattedText("1", "tief"); p.AddFormattedText("1.5", "hoch");
            p.AddSpace(10);
            p.AddFormattedText("y", "symbol"); p.AddFormattedText("A,V", "tief");
            p.AddText(" = A"); p.AddFormattedText("c,V", "tief");
            p.AddText(" / A"); p.AddFormattedText("0", "hoch"); p.AddFormattedText("c,V", "tief");

            Row row = kopfZeile(table, out int spalte);
            kopfZelle(row, ref spalte, "V", "Ed", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "V", "Rd,c", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "V", "Rk,c", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "g", "M,c", "");
            kopfZelle(row, ref spalte, "b", "V,c", "");
            kopfZelle(row, ref spalte, "c", "1", PrintLanguage["mm"].ToString());
            kopfZelle(row, ref spalte, "c", "2", PrintLanguage["mm"].ToString());
            for (int i = 0; i < betonkantenbruch.Count(); i++)
            {
                row = ankerZeile(table, betonkantenbruch[i].DuebelGruppe, i, out spalte);
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].FgEd.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].FRd.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].FRk.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(printingEinwirkung.Ergebnis.GammaMcV.ToString("0.00"));
                Paragraph pStatus = row.Cells[spalte++].AddParagraph();
                // This inlines the logic of auslastung, because the governing value here is a
                // Betonkantenbruch, which auslastung does not accept. Unlike there, no null check
                // is made on the governing result.
                string extraB = dEquals(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd, betonkantenbruch[i].StatusFd) ? "B" : "";
                // The style name is "red" above 100 % utilisation and "black" otherwise, with "B"
                // appended for the governing row, for example "redB".
                pStatus.AddFormattedText(betonkantenbruch[i].StatusFd.ToString("0.000"), (betonkantenbruch[i].StatusFd > 1 ? "red" : "black") + extraB);
                // The edge distances c1 and c2 are shown with one decimal. They are the only
                // per-row geometry in the first block.
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].RandC1.ToString("0.0"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].RandC2.ToString("0.0"));
            }

            row = kopfZeile(table, out spalte);
            kopfZelle(row, ref spalte, "V", "0\tRk,c", PrintLanguage["kN"].ToString());
            kopfZelle(row, ref spalte, "y", "A,V", "");
            kopfZelle(row, ref spalte, "y", "s,V", "");
            kopfZelle(row, ref spalte, "y", "h,V", "");
            kopfZelle(row, ref spalte, "y", "ec,V", "");
            kopfZelle(row, ref spalte, "y", "a,V", "");
            kopfZelle(row, ref spalte, "y", "re,V", "");
            kopfZelle(row, ref spalte, "A", "c,V", PrintLanguage["mm2"].ToString());
            kopfZelle(row, ref spalte, "A", "0\tc,V", PrintLanguage["mm2"].ToString());
            kopfZelle(row, ref spalte, "k", "T", "");
            for (int i = 0; i < betonkantenbruch.Count(); i++)
            {
                row = ankerZeile(table, betonkantenbruch[i].DuebelGruppe, i, out spalte);
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].F0Rk.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].Psi_A.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].Psi_s.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].Psi_h.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].Psi_ec.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].Psi_alpha.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].Psi_reV.ToString("0.00"));
                row.Cells[spalte++].AddParagraph(Math.Round(betonkantenbruch[i].AV, 1).ToString("0"));
                row.Cells[spalte++].AddParagraph(Math.Round(betonkantenbruch[i].A0V, 1).ToString("0"));
                // The factor k_T closes the second block and matches the last header cell.
                row.Cells[spalte++].AddParagraph(betonkantenbruch[i].K_T.ToString("0.00"));
            }
        }
        #endregion

        #region Tabellenbausteine der Nachweise 3-2.1, 3-5.1 und 4-5
        // Tabelle wie in den Nachweisen: 1 mm Rand, 12 Spalten zu 15 mm, Rest bis zur Satzspiegelbreite
        private static Table nachweisTabelle(Document document)
        {
            // Usable width is page width minus left and right margins of the last section, where
            // the table is added.
            double pageWidth = (double)document.LastSection.PageSetup.PageWidth - (double)document.LastSection.PageSetup.LeftMargin - (double)document.LastSection.PageSetup.RightMargin;
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether keeps the whole proof table from being split across pages by MigraDoc.
            table.KeepTogether = true;

            // Column 0 is the narrow margin column. Every helper therefore starts writing at
            // column index 1.
            Column c = table.AddColumn();
            c.Width = "1mm";
            c.Format.Alignment = ParagraphAlignment.Left;
            for (int j = 1; j <= 12; j++)
            {
                c = table.AddColumn();
                c.Width = "15mm";
                c.Format.Alignment = ParagraphAlignment.Center;
            }
            // The width of the 13 preceding columns is 1 mm + 12 × 15 mm = 181 mm. Subtracting it
            // from the usable width lets the last column take the remainder.
            c = table.AddColumn();
            c.Width = "181mm";
            c.Width = pageWidth - (double)c.Width;

            // An exactly 2 mm high spacer row separates the table from what precedes it.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            return table;
        }

        private static Paragraph titelZeile(Table table)
        {
            Row row = table.AddRow();
            // MergeRight 13 spans column 0 plus the 13 following columns, so the cell covers all
            // 14 columns.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph p = row.Cells[0].AddParagraph();
            p.Format.Font.Bold = true;
            return p;
        }

        private static Paragraph formelZeile(Table table)
        {
            Row row = table.AddRow();
            // Same full-width merge as the title row, but without bold or fixed height. Callers
            // append formula text to the returned paragraph.
            row.Cells[0].MergeRight = 13;
            return row.Cells[0].AddParagraph();
        }

        // " (EN 1992-4:2018, Kapitel x)", bei seismischer Einwirkung mit Anhang C, bei Brand mit Anhang D
        private static string normText(string kapitel)
        {
            string anhang = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                anhang = " & " + PrintLanguage["Anhang"] + " C";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                anhang = " & " + PrintLanguage["Anhang"] + " D";
            }
            return " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " " + kapitel + anhang + ")";
        }

        private static void psiFaktoren(Paragraph p, params string[] indizes)
        {
            // Each index adds " · ", the letter y in the symbol style and the index as subscript.
            // Six indices therefore add six factors after the base value.
            foreach (string index in indizes)
            {
                p.AddText(" · ");
                p.AddFormattedText("y", "symbol");
                p.AddFormattedText(index, "tief");
            }
        }

        // Leerzeile und Kopfzeile; spalte ist danach die erste Wertespalte (nach Gruppe und Anker_Nr bei mehreren Ankern)
        private static Row kopfZeile(Table table, out int spalte)
        {
            // A 2 mm spacer row precedes each header row, so repeated blocks in one table are
            // visually separated.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            row = table.AddRow();
            spalte = 1;
            // With more than one anchor, the group and anchor-number headers take columns 1 and 2,
            // and spalte returns as 3. With a single anchor it returns as 1.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                row.Cells[spalte].Borders.Bottom.Visible = true;
                row.Cells[spalte++].AddParagraph(PrintLanguage["Gruppe"].ToString());
                row.Cells[spalte].Borders.Bottom.Visible = true;
                row.Cells[spalte++].AddParagraph(PrintLanguage["Anker_Nr"].ToString());
            }
            return row;
        }

        // Kopfzelle "Zeichen Index [Einheit]"; Zeichen a, b, g, y als Symbol (a, b, g, y), Index "0\tRest" mit hochgestellter 0
        private static void kopfZelle(Row row, ref int spalte, string zeichen, string index, string einheit)
        {
            row.Cells[spalte].Borders.Bottom.Visible = true;
            Paragraph p = row.Cells[spalte++].AddParagraph();
            // Only these four letters get the symbol style. Any other letter, such as "N", "V" or
            // "h'", is plain text.
            if (zeichen == "a" || zeichen == "b" || zeichen == "g" || zeichen == "y")
            {
                p.AddFormattedText(zeichen, "symbol");
            }
            else
            {
                p.AddText(zeichen);
            }
            // An index without a tab yields one part, which is printed as subscript only. With a
            // tab, the first part is superscript and the last part is subscript.
            string[] teile = index.Split('\t');
            if (teile.Length > 1)
            {
                p.AddFormattedText(teile[0], "hoch");
            }
            p.AddFormattedText(teile.Last(), "tief");
            // An empty unit adds no line break, so dimensionless headers stay on one line.
            if (einheit != "")
            {
                p.AddLineBreak();
                p.AddText("[" + einheit + "]");
            }
        }

        // Wertezeile; bei mehreren Ankern mit Gruppennummer und Ankernummern
        private static Row ankerZeile(Table table, List<Duebel> duebelGruppe, int i, out int spalte)
        {
            Row row = table.AddRow();
            spalte = 1;
            // The numbering columns are filled under the same condition as in kopfZeile, which
            // keeps values under their headers.
            if (MainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                row.Cells[spalte++].AddParagraph((i + 1).ToString());
                Paragraph p = row.Cells[spalte++].AddParagraph();
                // A group that contains all anchors and more than four of them is shortened to a
                // range. For example, 6 anchors print as "1 - 6".
                if (duebelGruppe != null && duebelGruppe.Count() == MainWindow.mainViewModel.DuebelListe.Count() && duebelGruppe.Count() > 4)
                {
                    p.AddText("1 - " + MainWindow.mainViewModel.DuebelListe.Count());
                }
                else if (duebelGruppe != null)
                {
                    // Otherwise the anchor numbers are listed by ascending Id. For example, a
                    // group with Ids 2 and 0 lists the anchor with Id 0 first. A null group leaves
                    // the cell empty.
                    p.AddText(string.Join(", ", duebelGruppe.OrderBy(t => t.Id).Select(t => t.DuebelNummer.ToString())));
                }
            }
            return row;
        }

        private static void auslastung(Paragraph p, double statusFd, Betonausbruch massgebend)
        {
            // A null governing result never produces the bold suffix.
            string extraB = massgebend != null && dEquals(massgebend.StatusFd, statusFd) ? "B" : "";
            p.AddFormattedText(statusFd.ToString("0.000"), (statusFd > 1 ? "red" : "black") + extraB);
        }

        // Ausbruchkegel je Anker in der Reihenfolge der Anker (wie print322_Betonausbruch_Dyna)
        private static List<Betonausbruch> sortiereNachAnker(List<Betonausbruch> betonausbruch)
        {
            // Reordering happens only when the entry count equals the anchor count. In any other
            // case the caller's list is returned unchanged.
            if (betonausbruch.Count() != MainWindow.mainViewModel.DuebelListe.Count())
            {
                return betonausbruch;
            }
            List<Betonausbruch> sortiert = new List<Betonausbruch>();
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                // Placeholder entries fill the list so that the indexed assignments below have
                // valid positions.
                sortiert.Add(new Betonausbruch());
            }
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                // The first anchor's Id is used directly as a list index, so each Id must lie
                // between 0 and count − 1 and each group must be non-empty. For example, first Ids
                // 2, 0, 1 move the entries to positions 2, 0 and 1.
                sortiert[betonausbruch[i].DuebelGruppe[0].Id] = betonausbruch[i];
            }
            return sortiert;
        }

        // charakteristische Achs- und Randabstände des Ausbruchkegels
        private static void abstaendeZeile(Table table, List<Betonausbruch> betonausbruch, bool hefStrich, string index)
        {
            // An empty list adds no spacing line, because there is no entry to take values from.
            if (betonausbruch.Count() == 0)
            {
                return;
            }
            Betonausbruch b = betonausbruch[0];
            string h = hefStrich ? "'" : "";
            Paragraph p = formelZeile(table);
            p.AddText("c" + h);
            p.AddFormattedText(index, "tief");
            // With hefStrich the primed characteristic distances are printed, otherwise the
            // unprimed ones, each with one decimal and the mm unit.
            p.AddText(" = " + (hefStrich ? b.CcrStrich : b.Ccr).ToString("0.0") + " " + PrintLanguage["mm"]);
            p.AddSpace(10);
            p.AddText("s" + h);
            p.AddFormattedText(index, "tief");
            p.AddText(" = " + (hefStrich ? b.ScrStrich : b.Scr).ToString("0.0") + " " + PrintLanguage["mm"]);
        }
        #endregion
    }
}
