/*
 * Appends the product block and the result block of a printout to a MigraDoc document, and
 * provides static helpers that build WPF geometry for drawings. print13_Produkt adds a two-column
 * table with a product image and a product line. The image is read from application resources
 * through LoadImage, and the name comes from printProduktname. print14_Ergebnis and
 * print14_Ergebnis_BemB each add a heading and a results table, filled from
 * printingEinwirkung.Ergebnis and the status values on MainWindow.mainViewModel. All print methods
 * append to document.LastSection, so a section must already exist, and content appears in the
 * order the methods are called.
 */
using AnchorDesign.Backend;
using AnchorDesign.View.ViewModels;
using MigraDoc.DocumentObjectModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Colors = MigraDoc.DocumentObjectModel.Colors;
using Tables = MigraDoc.DocumentObjectModel.Tables;

namespace AnchorDesign.View.Views
{
  /// <summary>
  /// Interaktionslogik für DruckEditor.xaml
  /// </summary>
  public partial class DruckEditor : Window
  {
    /// <summary>
    /// Builds an outline figure from points, with each point shifted by xkoord and ykoord. points
    /// must not be empty, because points[0] is read before the loop. The start point is also the
    /// first point of the segment, so the figure begins with a zero-length step.
    /// </summary>
    static public PathFigure getPolyLine(List<Point2D> points, double xkoord, double ykoord)
    {
      PathFigure pf = new PathFigure();
      pf.StartPoint = new Point(points[0].X + xkoord, points[0].Y + ykoord);
      PointCollection pc = new PointCollection();
      foreach (var p in points)
      {
        pc.Add(new Point(p.X + xkoord, p.Y + ykoord));
      }
      // A new PathFigure is not closed, so the outline is closed by adding the shifted first point
      // again at the end.
      pc.Add(new Point(points[0].X + xkoord, points[0].Y + ykoord));

      PolyLineSegment pl = new PolyLineSegment();
      pl.Points = new PointCollection(pc);
      pf.Segments.Add(pl);
      return pf;
    }

    /// <summary>
    /// Builds a marker centred on punkt plus the offset: a horizontal and a vertical line, each
    /// reaching 5 * zoomFactor to either side, with a small circle on top. For example, with
    /// zoomFactor 2 and punkt (10,10) and no offset, the horizontal line runs from x 0 to x 20 at y
    /// 10.
    /// </summary>
    static public GeometryGroup getMKPoint(System.Windows.Point punkt, double xkoord, double ykoord, double zoomFactor)
    {
      PathGeometry eckenLine = new PathGeometry();
      PathFigure pf = new PathFigure();
      pf.StartPoint = new Point(punkt.X - 5 * zoomFactor + xkoord, punkt.Y + ykoord);
      LineSegment ls = new LineSegment();
      ls.Point = new Point(punkt.X + 5 * zoomFactor + xkoord, punkt.Y + ykoord);
      pf.Segments.Add(ls);
      eckenLine.Figures.Add(pf);
      pf = new PathFigure();
      pf.StartPoint = new Point(punkt.X + xkoord, punkt.Y - 5 * zoomFactor + ykoord);
      ls = new LineSegment();
      ls.Point = new Point(punkt.X + xkoord, punkt.Y + 5 * zoomFactor + ykoord);
      pf.Segments.Add(ls);
      eckenLine.Figures.Add(pf);
      // The circle radius scales with zoomFactor, so it is 1 at zoom 1 and 2 at zoom 2, and it
      // stays in proportion to the cross arms.
      EllipseGeometry eg = new EllipseGeometry(new System.Windows.Point(punkt.X + xkoord, punkt.Y + ykoord), 1 * zoomFactor, 1 * zoomFactor);
      // The circle and both lines are grouped, so callers can draw the marker as one geometry.
      return new GeometryGroup { Children = { eg, eckenLine } };
    }

    /// <summary>
    /// Builds a filled, stroked WPF Polygon from the shifted points, with opacity defaulting to
    /// fully opaque. An empty points list yields a polygon with no vertices rather than an
    /// exception.
    /// </summary>
    static public System.Windows.Shapes.Polygon getPolygon(List<Point2D> points, System.Windows.Media.Color lineColor, System.Windows.Media.Color fillColor
      , double xkoord, double ykoord, double linethickness, double zoomFactor, double opacity = 1.0)
    {
      var strokeColor = new SolidColorBrush(lineColor);
      var backgroundColor = new SolidColorBrush(fillColor);
      var d = new System.Windows.Shapes.Polygon();

      d.Stroke = strokeColor;
      d.StrokeThickness = linethickness;
      // A zoomFactor of zero or below keeps the unscaled thickness, which guards against a zero or
      // negative stroke. For example, thickness 1.5 at zoom 2 becomes 3.
      if (zoomFactor > 0)
      {
        d.StrokeThickness = linethickness * zoomFactor;
      }
      d.Fill = backgroundColor;
      PointCollection polygonPoints = new PointCollection();
      // No closing point is added, because a Polygon shape closes its outline itself, unlike the
      // path figure built by getPolyLine.
      foreach (var p in points)
      {
        polygonPoints.Add(new System.Windows.Point(p.X + xkoord, p.Y + ykoord));
      }
      d.Points = polygonPoints;
      d.Opacity = opacity;
      return d;
    }

    /// <summary>
    /// Adds the product table: an image cell on the left and a bold text cell on the right with the
    /// product name, the embedment depth and the article number. A thin separator row follows.
    /// </summary>
    public static void print13_Produkt(Document document)
    {
      // Usable text width is the page width minus both margins; Unit converts to double in points,
      // so later column widths come out in points.
      var breite = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin
        - document.LastSection.PageSetup.RightMargin;

      var table = document.LastSection.AddTable();
      table.Borders.Visible = tableVisible;
      table.TopPadding = (Unit)2;
      table.BottomPadding = (Unit)2;
      table.Format.Font.Size = 8;
      table.Comment = "Produkt";
      var column = table.AddColumn();
      column.Format.Alignment = ParagraphAlignment.Left;
      column.Width = "50mm";
      // The second column takes all the width left after the 50 mm image column, so the table
      // fills the text width exactly.
      var c = breite - column.Width;
      column = table.AddColumn((Unit)c);
      column.Format.Alignment = ParagraphAlignment.Left;

      Tables.Row row = table.AddRow();
      // The row is at least 17 mm high so the 4 cm wide image fits in it.
      row.Height = "17mm";
      row.VerticalAlignment = Tables.VerticalAlignment.Top;

      Paragraph paragraph = row.Cells[0].AddParagraph();
      // Bild des ausgewählten Ankers aus Ressource laden
      string bildname = ivm.SelectedAnchorType.Bild;
      
      // BSZ-9
      if (ivm.SelectedAnchorType.AnkerID == (int)eAnkerType.BSZ9)
      {
        // For these two anchor types, the image follows the selected head form; any head form not
        // listed keeps the image taken from the anchor type. SelectedKopfform must be non-null
        // here, since KopfformID is read without a check.
        switch (ivm.SelectedKopfform.KopfformID)
        {
          case (int)eAnkerBSZ9Kopfform.Senkkopf:
            bildname = "Images/Produktbilder/Betonschraube_BSZ_SU_vz.png";
            break;
          case (int)eAnkerBSZ9Kopfform.SenkkopfHalbversenkt:
            bildname = "Images/Produktbilder/Betonschraube_BSZ_SUH_vz.png";
            break;
          case (int)eAnkerBSZ9Kopfform.Sechskant:
            bildname = "Images/Produktbilder/Betonschraube_BSZ_SK_vz.png";
            break;
          case (int)eAnkerBSZ9Kopfform.Linsenkopf:
            bildname = "Images/Produktbilder/Betonschraube_BSZ_LK_vz.png";
            break;
          case (int)eAnkerBSZ9Kopfform.GroˇerLinsenkopf:
            bildname = "Images/Produktbilder/Betonschraube_BSZ_GLK_vz.png";
            break;
          case (int)eAnkerBSZ9Kopfform.Maschinenstift:
            bildname = "Images/Produktbilder/Betonschraube_BSZ_M_vz.png";
            break;
          case (int)eAnkerBSZ9Kopfform.Bolzen:
            bildname = "Images/Produktbilder/Betonschraube_BSZ_BS_vz.png";
            break;
          case (int)eAnkerBSZ9Kopfform.Bund:
            bildname = "Images/Produktbilder/Betonschraube_BSZ_B_A4.png";
            break;
        }
      }
      // BSZ-9 E
      if (ivm.SelectedAnchorType.AnkerID == (int)eAnkerType.BSZ9E)
      {
        // Only three head forms have their own image for this type; all others fall back to the
        // default image.
        switch (ivm.SelectedKopfform.KopfformID)
        {
          case (int)eAnkerBSZ9Kopfform.Senkkopf:
            bildname = "Images/Produktbilder/Betonschraube_BSZ2_SU_A4.png";
            break;
          case (int)eAnkerBSZ9Kopfform.Sechskant:
            bildname = "Images/Produktbilder/Betonschraube_BSZ2_SK_A4.png";
            break;
          case (int)eAnkerBSZ9Kopfform.Linsenkopf:
            bildname = "Images/Produktbilder/Betonschraube_BSZ2_LK_A4.png";
            break;

        }
      }

      // The resource is read as bytes and embedded inline with MigraDoc's "base64:" image source.
      // A path that is missing from the resources makes LoadImage throw, and the printout stops
      // there.
      var image = paragraph.AddImage("base64:" + Convert.ToBase64String(LoadImage(bildname)));
      image.Width = "4.0cm";
      // Locking the aspect ratio lets the image height follow the fixed 4 cm width.
      image.LockAspectRatio = true;
      // Spalte 2
      paragraph = row.Cells[1].AddParagraph();
      row.Cells[1].VerticalAlignment = Tables.VerticalAlignment.Center;
      paragraph.Format.Font.Bold = true;
      // The product name is built from the current selections; see printProduktname.
      paragraph.AddText(printProduktname());
      paragraph.AddLineBreak();
      paragraph.AddText("h");
      // "ef" uses the document style "tief", which must be defined in the document's styles for
      // the label to format.
      paragraph.AddFormattedText("ef", "tief");
      paragraph.AddText(" = ");
      // Av_hef is printed with its default ToString, so the number format follows the current
      // culture.
      paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_hef.ToString() + " ");
      paragraph.AddText(PrintLanguage["mm"].ToString());
      paragraph.AddLineBreak();
      paragraph.AddText(MainWindow.mainViewModel.SelectedAnchor.Av_Nummer);

      row = table.AddRow();
      row.Height = "2mm";
      // MergeRight = 1 spans the cell over both columns, so the separator line runs across the
      // full table width.
      row.Cells[0].MergeRight = 1;
      row.VerticalAlignment = Tables.VerticalAlignment.Center;
      paragraph = row.Cells[0].AddParagraph();
      paragraph.Format.Borders.Bottom = new Border { Width = 0.25, Color = Colors.Black };
      // The empty paragraph only carries the bottom border; the 2 pt font keeps its line height
      // close to the 2 mm row height.
      paragraph.Format.Font.Size = (Unit)2;
    }

    /// <summary>
    /// Builds the printed product name from the company-specific type name, the name suffix, the
    /// dimension and a code. The code collects head form, material and steel strength parts in that
    /// order.
    /// </summary>
    public static string printProduktname()
    {
      // Name generieren
      string anchorName = "";
      // Sonderkopfformen
      if (ivm.SelectedKopfform != null)
      {
        // Each head form adds a leading dash code with a trailing space, for example "-SU ". An
        // unknown id adds nothing.
        switch (ivm.SelectedKopfform.KopfformID)
        {
          case (int)eAnkerBSZ9Kopfform.Senkkopf: anchorName = anchorName + "-SU ";
            break;
          case (int)eAnkerBSZ9Kopfform.SenkkopfHalbversenkt: anchorName = anchorName + "-SUH ";
            break;
          case (int)eAnkerBSZ9Kopfform.Sechskant: anchorName = anchorName + "-SK ";
            break;
          case (int)eAnkerBSZ9Kopfform.Linsenkopf: anchorName = anchorName + "-LK ";
            break;
          case (int)eAnkerBSZ9Kopfform.GroˇerLinsenkopf: anchorName = anchorName + "-GLK ";
            break;
          case (int)eAnkerBSZ9Kopfform.Maschinenstift: anchorName = anchorName + "-M ";
            break;
          case (int)eAnkerBSZ9Kopfform.Bolzen: anchorName = anchorName + "-BS ";
            break;
          case (int)eAnkerBSZ9Kopfform.Bund: anchorName = anchorName + "-B ";
            break;
          default:
            break;
        }
      }
      // Material codes are appended directly, with no separator. FEST, COL and any id not listed
      // leave the name unchanged; the "?? """ never changes a string that is already non-null.
      switch (ivm.SelectedAnchorMaterial.AnkermaterialID)
      {
        case (int)eAnkerMaterial.FEST:
          anchorName = anchorName ?? "";
          break;
        case (int)eAnkerMaterial.STAINLESS:
          anchorName = anchorName + "sh";
          break;
        case (int)eAnkerMaterial.FVZ: anchorName = anchorName + "fvz";
          break;
        case (int)eAnkerMaterial.A4: anchorName = anchorName + "A4";
          break;
        case (int)eAnkerMaterial.HCR: anchorName = anchorName + "HCR";
          break;
        case (int)eAnkerMaterial.A2: anchorName = anchorName + "A2";
          break;
        case (int)eAnkerMaterial.COL: anchorName = anchorName ?? "";
          break;
      }

      // Strength codes come in two forms, a bracketed grade such as " (8.8)" or a dash suffix such
      // as "-70". Two ids add a single letter. A null strength is skipped.
      if (ivm.SelectedAnchorStrength != null)
      {
        switch (ivm.SelectedAnchorStrength.StahlfestigkeitID)
        {
          case (int)eAnkerStrength.F460:
            anchorName = anchorName + " (4.6)"; break;
          case (int)eAnkerStrength.F480:
            anchorName = anchorName + " (4.8)"; break;
          case (int)eAnkerStrength.F560:
            anchorName = anchorName + " (5.6)"; break;
          case (int)eAnkerStrength.F580: anchorName = anchorName + " (5.8)";
            break;
          case (int)eAnkerStrength.F880:
            anchorName = anchorName + " (8.8)";
            break;
          case (int)eAnkerStrength.F50: anchorName = anchorName + "-50";
            break;
          case (int)eAnkerStrength.F70: anchorName = anchorName + "-70";
            break;
          case (int)eAnkerStrength.F80:
            anchorName = anchorName + "-80";
            break;
          case (int)eAnkerStrength.F108:
            anchorName = anchorName + "B";
            break;
          case (int)eAnkerStrength.F115:
            anchorName = anchorName + "C";
            break;
        }
      }

      string hilfe = ivm.SelectedAnchorType.OriginalName;
      // The type name is looked up in PrintLanguageFirma by OriginalName, and the suffix follows
      // after a space.
      string printname = PrintLanguageFirma[hilfe].ToString() + " "
      + ivm.SelectedAnchorType.NameSuffix;
      // This compares the enum's integer values, so it depends on the order of eAnkerMaterial.
      // Example: material A4, no head form and strength F70 gives code "A4-70" and "<name>
      // <suffix> <dimension> A4-70". With head form Senkkopf the code is "-SU A4-70" and follows
      // the suffix directly: "<name> <suffix>-SU A4-70 <dimension>".
      if (ivm.SelectedAnchorMaterial.AnkermaterialID < (int)eAnkerMaterial.COL && MainWindow.mainViewModel.InputViewModel.SelectedKopfform == null)
      {
        printname = printname + " " + ivm.SelectedAnchorDimension.Name + " " + anchorName;
      }
      else
      {
        printname = printname + anchorName + " " + ivm.SelectedAnchorDimension.Name;
      }

      return printname;
    }

    /// <summary>
    /// Adds the "Ergebnis" heading with a bookmark, then the results table. It has an overall
    /// verdict row, a header row, one value row for the current action and an optional footnote
    /// row. A closing remark row refers to the error explanations when errors exist.
    /// </summary>
    public static void print14_Ergebnis(Document document)
    {
      var breite = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin
        - document.LastSection.PageSetup.RightMargin;

      Paragraph paragraph = document.LastSection.AddParagraph(PrintLanguage["Ergebnis"].ToString(), "Heading2");
      paragraph.AddBookmark(PrintLanguage["Ergebnis"].ToString());

      var table = document.LastSection.AddTable();
      table.Borders.Visible = tableVisible;
      table.TopPadding = (Unit)2;
      table.BottomPadding = (Unit)2;
      table.Format.Font.Size = (Unit)8;
      table.Comment = "Ergebnis";
      var column = table.AddColumn();
      column.Width = "80mm";
      column.Format.Alignment = ParagraphAlignment.Center;
      // There are four data columns: tension, shear, interaction and boundary conditions. Design
      // method id 2 adds a maximum-load column before the boundary column, which makes five.
      int spalten = 4;
      if (ivm.SelectedBemessungsverfahren.Id == 2)
      {
        spalten = 5;
      }
      // The first column is 80 mm wide, and the remaining data columns share the rest equally. For
      // example, a 170 mm text width gives (170 - 80) / 4 = 22.5 mm each, or 18 mm each with five
      // columns.
      var c = (breite - column.Width) / spalten;

      // column still refers to the first column here, so this overrides the Center set above and
      // the label column ends up left-aligned.
      column.Format.Alignment = ParagraphAlignment.Left;
      for (int i = 0; i < spalten; i++)
      {
        column = table.AddColumn((Unit)c);
        column.Format.Alignment = ParagraphAlignment.Center;
      }

      Tables.Row row = table.AddRow();
      // MergeRight = spalten spans the cell over every data column, so the verdict sentence uses
      // the full width.
      row.Cells[0].MergeRight = spalten;
      paragraph = row.Cells[0].AddParagraph();
      string satz = "";
      // The verdict is negative when there is no result or when StatusLF is above 1. The chosen
      // key is then looked up in PrintLanguage.
      if (printingEinwirkung.Ergebnis == null || printingEinwirkung.StatusLF > 1)
      {
        satz = "Die_Verankerung_kann_nicht_unter_allen_eingegebenen_Bedingungen_nachgewiesen_werden";
      }
      else
      {
        satz = "Die_Verankerung_ist_nachgewiesen";
      }
      paragraph.AddText(PrintLanguage[satz].ToString());

      row = table.AddRow();
      paragraph = row.Cells[1].AddParagraph();
      paragraph.AddText(PrintLanguage["Zuglasten"].ToString());
      paragraph.AddLineBreak();
      // The letter "b" uses the document style "Symbol" and the subscript uses "tief"; both styles
      // must exist in the document.
      paragraph.AddFormattedText("b", "Symbol");
      paragraph.AddFormattedText("N", "tief");
      paragraph.AddText(" [%]");

      paragraph = row.Cells[2].AddParagraph();
      paragraph.AddText(PrintLanguage["Querlasten"].ToString());
      paragraph.AddLineBreak();
      paragraph.AddFormattedText("b", "Symbol");
      paragraph.AddFormattedText("V", "tief");
      paragraph.AddText(" [%]");

      paragraph = row.Cells[3].AddParagraph();
      paragraph.AddText(PrintLanguage["Interaktion"].ToString());
      paragraph.AddLineBreak();
      paragraph.AddFormattedText("b", "Symbol");
      paragraph.AddFormattedText("N,V", "tief");
      paragraph.AddText(" [%]");

      if (ivm.SelectedBemessungsverfahren.Id == 2)
      {
        paragraph = row.Cells[4].AddParagraph();
        paragraph.AddText(PrintLanguage["maximale_Last"].ToString());
        paragraph.AddLineBreak();
        paragraph.AddFormattedText("b", "Symbol");
        paragraph.AddText(" [%]");
      }

      // The boundary-conditions header always goes in the last column, index spalten, which is
      // cell 4 or 5 depending on the design method.
      paragraph = row.Cells[spalten].AddParagraph();
      paragraph.AddText(PrintLanguage["Randbedingungen"].ToString());

      row = table.AddRow();
      paragraph = row.Cells[0].AddParagraph();
      string zusatz = "";
      // Action id 1 prints the seismic text with category C1 when the seismic category id is 1,
      // otherwise C2. Id 2 prints the fire text with the Fws duration key, which stays empty for
      // an Fws id outside 1 to 4. Every other id prints the static text.
      switch (printingEinwirkung.SelectedEinwirkung.Id)
      {
        case 1:
          satz = "Seismische_Beanspruchung";
          if (ivm.SelectedSeismLeistungskat.Id == 1)
          {
            zusatz = "katC1";
          }
          else
          {
            zusatz = "katC2";
          }
          paragraph.AddText(PrintLanguage["Seismische_Beanspruchung"].ToString() + " " + PrintLanguage[zusatz].ToString());
          break;

        case 2:
          satz = "Beanspruchung_unter_Brand";

          switch (ivm.SelectedFws.Id)
          {
            case 1:
              zusatz = "fws30";
              break;
            case 2:
              zusatz = "fws60";
              break;
            case 3:
              zusatz = "fws90";
              break;
            case 4:
              zusatz = "fws120";
              break;
          }
          paragraph.AddText(PrintLanguage["Beanspruchung_unter_Brand"].ToString() + " " + PrintLanguage[zusatz].ToString());
          break;

        default:
          satz = "Statisch_quasistatische_Einwirkungen";
          paragraph.AddText(PrintLanguage["Statisch_quasistatische_Einwirkungen"].ToString());
          break;
      }

      // satz was reused above for the action key, so it is cleared here before it collects
      // footnote text. aktuell counts the footnotes used.
      satz = "";
      int aktuell = 0;
      string satz2 = "";

      if (printingEinwirkung.Ergebnis != null)
      {
        paragraph = row.Cells[1].AddParagraph();
        // A maximum tension of exactly 0.0 prints a dash with footnote 1, "no action present",
        // instead of a utilisation value.
        if (printingEinwirkung.Ergebnis.MaxZuglast.Equals(0.0))
        {
          paragraph.AddText("-");
          paragraph.AddFormattedText("1)", "hoch");
          satz = "Keine_Einwirkung_vorhanden";
          aktuell = 1;
        }
        else
        {
          paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdMaxText);
          // A ratio above 1.0 is printed red, and anything up to and including 1.0 is printed
          // green.
          if (printingEinwirkung.Ergebnis.StatusNdMax > 1.0)
          {
            paragraph.Format.Font.Color = Colors.Red;
          }
          else
          {
            paragraph.Format.Font.Color = Colors.Green;
          }
        }
        paragraph = row.Cells[2].AddParagraph();
        // A zero shear load also uses footnote 1 and resets aktuell to 1. If tension was zero too,
        // both cells then point to the same footnote.
        if (printingEinwirkung.Ergebnis.MaxQuerlast.Equals(0.0))
        {
          paragraph.AddText("-");
          paragraph.AddFormattedText("1)", "hoch");
          satz = "Keine_Einwirkung_vorhanden";
          aktuell = 1;
        }
        else if (printingEinwirkung.Ergebnis.StatusVdsM == double.PositiveInfinity)
        {
          paragraph.AddText("-");
          aktuell = aktuell + 1;
          paragraph.AddFormattedText(aktuell + ") ", "hoch");
          if (satz == "")
          {
            satz = "Kein_Biegenachweis_moeglich.";
          }
          else
          {
            satz2 = "Kein_Biegenachweis_moeglich.";
          }
        }
        else
        {
          paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdMaxText);
          if (printingEinwirkung.Ergebnis.StatusVdMax > 1.0)
          {
            paragraph.Format.Font.Color = Colors.Red;
          }
          else
          {
            paragraph.Format.Font.Color = Colors.Green;
          }
        }
        // The interaction value is printed whenever a result exists, because it has no zero-load
        // footnote case.
        paragraph = row.Cells[3].AddParagraph();
        paragraph.AddText(printingEinwirkung.Ergebnis.StatusIdMaxText);
        if (printingEinwirkung.Ergebnis.StatusIdMax > 1.0)
        {
          paragraph.Format.Font.Color = Colors.Red;
        }
        else
        {
          paragraph.Format.Font.Color = Colors.Green;
        }
        // The maximum-load value is filled only in the extra column that design method id 2 adds.
        if (ivm.SelectedBemessungsverfahren.Id == 2)
        {
          paragraph = row.Cells[4].AddParagraph();
          paragraph.AddText(printingEinwirkung.Ergebnis.StatusFgEdText);
          if (printingEinwirkung.Ergebnis.StatusFgEd > 1.0)
          {
            paragraph.Format.Font.Color = Colors.Red;
          }
          else
          {
            paragraph.Format.Font.Color = Colors.Green;
          }
        }
      }
      else
      {
        // With no result, every data cell shows a dash, but the boundary-conditions cell below is
        // still evaluated.
        paragraph = row.Cells[1].AddParagraph();
        paragraph.AddText("-");

        paragraph = row.Cells[2].AddParagraph();
        paragraph.AddText("-");

        paragraph = row.Cells[3].AddParagraph();
        paragraph.AddText("-");

        if (ivm.SelectedBemessungsverfahren.Id == 2)
        {
          paragraph = row.Cells[4].AddParagraph();
          paragraph.AddText("-");
        }
      }

      paragraph = row.Cells[spalten].AddParagraph();
      // Boundary conditions fail with a red "X" if any of spacing, member thickness, edge distance
      // or base plate status is above 1.0.
      if (MainWindow.mainViewModel.StatusAchsabstand > 1.0 || MainWindow.mainViewModel.StatusBauteildicke > 1.0
        || MainWindow.mainViewModel.StatusRandabstand > 1.0 || MainWindow.mainViewModel.StatusAnkerplatte > 1.0)
      {
        paragraph.AddText("X");
        paragraph.Format.Font.Color = Colors.Red;
      }
      else
      {
        paragraph.AddText(PrintLanguage["OK"].ToString());
        paragraph.Format.Font.Color = Colors.Green;
      }

      // The footnote row is added only when a footnote mark was printed. The second footnote
      // appears only when aktuell reached 2, and the row uses a 6 pt font.
      if (aktuell > 0)
      {
        row = table.AddRow();
        row.Cells[0].MergeRight = spalten;
        paragraph = row.Cells[0].AddParagraph();
        paragraph.AddFormattedText("1) ", "hoch");
        paragraph.AddText(PrintLanguage[satz].ToString());
        if (aktuell > 1)
        {
          paragraph.AddFormattedText("  2) ", "hoch");
          paragraph.AddText(PrintLanguage[satz2].ToString());
        }
        row.Format.Font.Size = (Unit)6;
      }

      row = table.AddRow();
      // Row height 15 is a Unit built from a double, so 15 points.
      row.Height = 15;
      row.Cells[0].MergeRight = spalten;
      paragraph = row.Cells[0].AddParagraph();
      // The page reference resolves only if the document contains a bookmark named "Fehler"
      // followed by flagFehler.
      if(MainWindow.mainViewModel.FehlerListe.Count()>0)
      {
        paragraph.AddText(PrintLanguage["Die_Randbedingungen_sind_nicht_eingehalten!"].ToString());
        paragraph.AddText(" (" + PrintLanguage["siehe_Erlaeuterungen"].ToString()  + " " + PrintLanguage["Seite"].ToString() + " ");
        paragraph.AddPageRefField("Fehler" + flagFehler);
        paragraph.AddText(")");
      } else
      {
        paragraph.AddText(PrintLanguage["Die_Bemessung_ist_nur_unter_Beachtung_aller_Hinweise_in diesem Ausdruck_gueltig"].ToString());
      }
      // Bottom alignment places the closing remark at the lower edge of its 15-point row.
      row.VerticalAlignment = Tables.VerticalAlignment.Bottom;
    }

    /// <summary>
    /// Variant of the results table with a fixed set of four data columns: all load directions,
    /// anchor bending, maximum load and boundary conditions. It has at most one footnote.
    /// </summary>
    public static void print14_Ergebnis_BemB(MigraDoc.DocumentObjectModel.Document document)
    {
      var breite = (double)document.LastSection.PageSetup.PageWidth - document.LastSection.PageSetup.LeftMargin
        - document.LastSection.PageSetup.RightMargin;
      Paragraph paragraph = document.LastSection.AddParagraph(PrintLanguage["Ergebnis"].ToString(), "Heading2");
      paragraph.AddBookmark(PrintLanguage["Ergebnis"].ToString());

      var table = document.LastSection.AddTable();
      table.Borders.Visible = tableVisible;
      table.TopPadding = (Unit)2;
      table.BottomPadding = (Unit)2;
      table.Format.Font.Size = (Unit)8;
      table.Comment = "Ergebnis";
      var column = table.AddColumn();
      column.Width = "80mm";
      column.Format.Alignment = ParagraphAlignment.Center;

      // Four data columns share the width after the 80 mm label column, for example (170 - 80) / 4
      // = 22.5 mm on a 170 mm text width.
      var c = (breite - column.Width) / 4;

      column.Format.Alignment = ParagraphAlignment.Left;
      for (int i = 0; i < 4; i++)
      {
        column = table.AddColumn((Unit)c);
        column.Format.Alignment = ParagraphAlignment.Center;
      }

      Tables.Row row = table.AddRow();
      row.Cells[0].MergeRight = 4;
      paragraph = row.Cells[0].AddParagraph();
      string satz = "";
      if (printingEinwirkung.Ergebnis == null || printingEinwirkung.StatusLF > 1)
      {
        satz = "Die_Verankerung_kann_nicht_unter_allen_eingegebenen_Bedingungen_nachgewiesen_werden";
      }
      else
      {
        satz = "Die_Verankerung_ist_nachgewiesen";
      }
      paragraph.AddText(PrintLanguage[satz].ToString());

      row = table.AddRow();
      paragraph = row.Cells[1].AddParagraph();
      paragraph.AddText(PrintLanguage["Alle_Lastrichtungen"].ToString());
      paragraph.AddLineBreak();
      paragraph.AddFormattedText("b", "Symbol");
      paragraph.AddText(" [%]");

      paragraph = row.Cells[2].AddParagraph();
      paragraph.AddText(PrintLanguage["Duebelbiegung"].ToString());
      paragraph.AddLineBreak();
      paragraph.AddFormattedText("b", "Symbol");
      paragraph.AddText(" [%]");

      paragraph = row.Cells[3].AddParagraph();
      paragraph.AddText(PrintLanguage["maximale_Last"].ToString());
      paragraph.AddLineBreak();
      paragraph.AddFormattedText("b", "Symbol");
      paragraph.AddText(" [%]");

      paragraph = row.Cells[4].AddParagraph();
      paragraph.AddText(PrintLanguage["Randbedingungen"].ToString());

      row = table.AddRow();
      paragraph = row.Cells[0].AddParagraph();
      string zusatz = "";
      // Only action id 2 has its own text here; every other id, including 1, prints the static or
      // quasi-static text.
      switch (printingEinwirkung.SelectedEinwirkung.Id)
      {
        case 2:
          satz = "Beanspruchung_unter_Brand";

          switch (ivm.SelectedFws.Id)
          {
            case 1:
              zusatz = "fws30";
              break;
            case 2:
              zusatz = "fws60";
              break;
            case 3:
              zusatz = "fws90";
              break;
            case 4:
              zusatz = "fws120";
              break;
          }

          paragraph.AddText(PrintLanguage["Beanspruchung_unter_Brand"].ToString() + " " + PrintLanguage[zusatz].ToString());
          break;

        default:
          satz = "Statisch_quasistatische_Einwirkungen";
          paragraph.AddText(PrintLanguage["Statisch_quasistatische_Einwirkungen"].ToString());
          break;
      }

      // satz is cleared after being used for the action key; a non-empty value later triggers the
      // single footnote row.
      satz = "";
      if (printingEinwirkung.Ergebnis != null)
      {
        paragraph = row.Cells[1].AddParagraph();
        paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdcText);
        if (printingEinwirkung.Ergebnis.StatusNdc > 1.0)
        {
          paragraph.Format.Font.Color = Colors.Red;
        }
        else
        {
          paragraph.Format.Font.Color = Colors.Green;
        }

        paragraph = row.Cells[2].AddParagraph();
        // The checks run in order, and the first match wins. A zero shear load comes before
        // NoCalcBiegung >= 1 (no check required), which comes before infinite StatusVdsM (no
        // bending check possible). Each of these uses footnote mark 1.
        if (printingEinwirkung.Ergebnis.MaxQuerlast.Equals(0.0))
        {
          paragraph.AddText("-");
          paragraph.AddFormattedText("1)", "hoch");
          satz = "Keine_Einwirkung_vorhanden";
        }
        else if (printingEinwirkung.Ergebnis.NoCalcBiegung >= 1)
        {
          paragraph.AddText("-");
          paragraph.AddFormattedText("1)", "hoch");
          satz = "Es_ist_kein_Nachweis_erforderlich.";
        }
        else if (printingEinwirkung.Ergebnis.StatusVdsM == double.PositiveInfinity)
        {
          paragraph.AddText("-");
          paragraph.AddFormattedText("1)", "hoch");
          satz = "Kein_Biegenachweis_moeglich.";
        }
        else
        {
          paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdMaxText);
          if (printingEinwirkung.Ergebnis.StatusVdMax > 1.0)
          {
            paragraph.Format.Font.Color = Colors.Red;
          }
          else
          {
            paragraph.Format.Font.Color = Colors.Green;
          }
        }
        paragraph = row.Cells[3].AddParagraph();
        // The maximum-load value is always printed when a result exists, red above 1.0 and green
        // otherwise.
        paragraph.AddText(printingEinwirkung.Ergebnis.StatusFgEdText);
        if (printingEinwirkung.Ergebnis.StatusFgEd > 1.0)
        {
          paragraph.Format.Font.Color = Colors.Red;
        }
        else
        {
          paragraph.Format.Font.Color = Colors.Green;
        }
      }
      else
      {
        paragraph = row.Cells[1].AddParagraph();
        paragraph.AddText("-");

        paragraph = row.Cells[2].AddParagraph();
        paragraph.AddText("-");

        paragraph = row.Cells[3].AddParagraph();
        paragraph.AddText("-");
      }

      // The same four boundary statuses as in print14_Ergebnis decide between the red "X" and
      // "OK".
      paragraph = row.Cells[4].AddParagraph();
      if (MainWindow.mainViewModel.StatusAchsabstand > 1.0 || MainWindow.mainViewModel.StatusBauteildicke > 1.0
        || MainWindow.mainViewModel.StatusRandabstand > 1.0 || MainWindow.mainViewModel.StatusAnkerplatte > 1.0)
      {
        paragraph.AddText("X");
        paragraph.Format.Font.Color = Colors.Red;
      }
      else
      {
        paragraph.AddText(PrintLanguage["OK"].ToString());
        paragraph.Format.Font.Color = Colors.Green;
      }

      // The footnote row is added only if one of the three shear cases above set satz.
      if (satz != "")
      {
        row = table.AddRow();
        row.Cells[0].MergeRight = 4;
        paragraph = row.Cells[0].AddParagraph();
        paragraph.AddFormattedText("1)", "hoch");
        paragraph.AddText(PrintLanguage[satz].ToString());
        row.Format.Font.Size = (Unit)6;
      }

      row = table.AddRow();
      row.Height = 15;
      row.Cells[0].MergeRight = 4;
      paragraph = row.Cells[0].AddParagraph();
      // The closing remark follows the same rule as in print14_Ergebnis: it refers to the error
      // explanation page when FehlerListe has entries, and otherwise gives the general validity
      // note.
      if (MainWindow.mainViewModel.FehlerListe.Count() > 0)
      {
        paragraph.AddText(PrintLanguage["Die_Randbedingungen_sind_nicht_eingehalten!"].ToString());
        paragraph.AddText(" (" + PrintLanguage["siehe_Erlaeuterungen"].ToString() + " " + PrintLanguage["Seite"].ToString() + " ");
        paragraph.AddPageRefField("Fehler" + flagFehler);
        paragraph.AddText(")");
      }
      else
      {
        paragraph.AddText(PrintLanguage["Die_Bemessung_ist_nur_unter_Beachtung_aller_Hinweise_in diesem Ausdruck_gueltig"].ToString());
      }
      row.VerticalAlignment = Tables.VerticalAlignment.Bottom;
    }

    /// <summary>
    /// Loads an image from application resources through a pack URI relative to the application
    /// root and returns it re-encoded as PNG bytes. A missing resource or unreadable image throws.
    /// </summary>
    static byte[] LoadImage(String name)
    {
      var src = new BitmapImage(new Uri("pack://application:,,,/" + name));
      var encoder = new PngBitmapEncoder();
      // Re-encoding through PngBitmapEncoder gives PNG bytes whatever the source format is.
      encoder.Frames.Add(BitmapFrame.Create(src));
      byte[] bit = null;
      using (var stream = new MemoryStream())
      {
        encoder.Save(stream);
        bit = stream.ToArray();
      }

      return bit;
    }

    // true, wenn das Bild name (Pfad wie bei LoadImage) in den Ressourcen vorhanden ist
    static bool checkImage(String name)
    {
      // This decodes and re-encodes the whole image just to test for it, and any exception during
      // that counts as not present.
      try
      {
        LoadImage(name);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
