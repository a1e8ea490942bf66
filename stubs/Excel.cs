// Stand-in for Microsoft.Office.Interop.Excel (Office's COM interop, not served): just the members the
// exports call (ValidationAction, AssessmentAction_Chemie, _MultipleUse, _Walterdatei). It keeps the
// sheets and cells in memory, and Workbook.SaveAs writes them as a real .xlsx through ClosedXML.
// The enum values are Excel's own, so late-bound calls to a real Excel receive the right numbers.
using System;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign
    {
        xlHAlignRight = -4152
    }

    public enum XlFileFormat
    {
        xlOpenXMLWorkbook = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public bool DisplayAlerts { get; set; } = true;

        // Nothing runs outside this process, so quitting has nothing to end.
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        // A new workbook holds one empty sheet, which is active.
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Sheets { get; }
        public Worksheet ActiveSheet { get; internal set; }

        internal Workbook()
        {
            Sheets = new Sheets(this);
            Sheets.Add();
        }

        // Writes every sheet in its order, with values, bold, font size, indent, right alignment and
        // column widths; the active sheet is the one the file opens on. Only the file name is used:
        // the one format the callers ask for (xlOpenXMLWorkbook) is the one written.
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup,
            XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            using (XLWorkbook xlsx = new XLWorkbook())
            {
                foreach (Worksheet blatt in Sheets.blaetter)
                {
                    IXLWorksheet ws = xlsx.Worksheets.Add(blatt.Name);
                    foreach (KeyValuePair<int, Range> spalte in blatt.spalten)
                        ws.Column(spalte.Key).Width = spalte.Value.ColumnWidth;
                    foreach (KeyValuePair<(int, int), Range> zelle in blatt.zellen)
                    {
                        IXLCell cell = ws.Cell(zelle.Key.Item1, zelle.Key.Item2);
                        Range r = zelle.Value;
                        cell.Value = Wert(r.Value);
                        if (r.Font.Bold) cell.Style.Font.Bold = true;
                        if (r.Font.Size != 11) cell.Style.Font.FontSize = r.Font.Size;
                        if (r.HorizontalAlignment == XlHAlign.xlHAlignRight) cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                        else if (r.einzug > 0) cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                        if (r.einzug > 0) cell.Style.Alignment.Indent = r.einzug;
                    }
                    if (blatt == ActiveSheet) ws.SetTabActive().SetTabSelected();
                    else ws.SetTabSelected(false);
                }
                xlsx.SaveAs((string)Filename);
            }
        }

        // Nothing is kept open, so closing has nothing to release.
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
        }

        private static XLCellValue Wert(object value)
        {
            switch (value)
            {
                case null: return Blank.Value;
                case string s: return s;
                case bool b: return b;
                case DateTime d: return d;
                case double zahl when double.IsNaN(zahl) || double.IsInfinity(zahl): return XLError.NumberInvalid;
                case IConvertible zahl when !(value is char): return zahl.ToDouble(null);
                default: return Convert.ToString(value);
            }
        }
    }

    public class Sheets
    {
        private readonly Workbook mappe;
        internal readonly List<Worksheet> blaetter = new List<Worksheet>();
        private int neueBlaetter;

        internal Sheets(Workbook mappe)
        {
            this.mappe = mappe;
        }

        public int Count
        {
            get { return blaetter.Count; }
        }

        // Index counts from 1, as in Excel.
        public Worksheet this[int Index]
        {
            get { return blaetter[Index - 1]; }
        }

        // The new sheet goes after After, or before Before, or before the active sheet, and becomes active.
        public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            neueBlaetter++;
            Worksheet neu = new Worksheet(mappe, "Tabelle" + neueBlaetter);
            int index;
            if (After is Worksheet nach) index = blaetter.IndexOf(nach) + 1;
            else if (Before is Worksheet vor) index = blaetter.IndexOf(vor);
            else index = mappe.ActiveSheet == null ? 0 : blaetter.IndexOf(mappe.ActiveSheet);
            blaetter.Insert(index, neu);
            mappe.ActiveSheet = neu;
            return neu;
        }
    }

    public class Worksheet
    {
        private readonly Workbook mappe;
        internal readonly SortedDictionary<(int, int), Range> zellen = new SortedDictionary<(int, int), Range>();
        internal readonly SortedDictionary<int, Range> spalten = new SortedDictionary<int, Range>();

        public string Name { get; set; }
        public Range Cells { get; }
        public Range Columns { get; }
        public Range Rows { get; }

        internal Worksheet(Workbook mappe, string name)
        {
            this.mappe = mappe;
            Name = name;
            Cells = new Range(this, false);
            Columns = new Range(this, true);
            Rows = new Range(this, false, true);
        }

        public void Select()
        {
            mappe.ActiveSheet = this;
        }

        // Takes the sheet out of its workbook; if it was active, the sheet after it (or else the one before) becomes active.
        public void Delete()
        {
            List<Worksheet> blaetter = mappe.Sheets.blaetter;
            int index = blaetter.IndexOf(this);
            blaetter.RemoveAt(index);
            if (mappe.ActiveSheet == this) mappe.ActiveSheet = blaetter[Math.Min(index, blaetter.Count - 1)];
        }
    }

    // A sheet's Cells, Columns or Rows (indexed by [row, column], [column] or [row]), or one cell, column or row.
    public class Range
    {
        private readonly Worksheet blatt;
        private readonly bool spaltenweise;
        private readonly bool zeilenweise;
        private readonly int zeile;
        internal int einzug;

        internal Range(Worksheet blatt, bool spaltenweise, bool zeilenweise = false)
        {
            this.blatt = blatt;
            this.spaltenweise = spaltenweise;
            this.zeilenweise = zeilenweise;
        }

        // One row of a sheet, as Rows[row] gives it.
        private Range(Worksheet blatt, int zeile)
        {
            this.blatt = blatt;
            this.zeile = zeile;
        }

        internal Range()
        {
        }

        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (zeilenweise) return new Range(blatt, Convert.ToInt32(RowIndex));
                Range r;
                if (spaltenweise)
                {
                    int spalte = Convert.ToInt32(RowIndex);
                    if (!blatt.spalten.TryGetValue(spalte, out r)) blatt.spalten[spalte] = r = new Range();
                }
                else
                {
                    (int, int) zelle = (Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex));
                    if (!blatt.zellen.TryGetValue(zelle, out r)) blatt.zellen[zelle] = r = new Range();
                }
                return r;
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value = value; }
        }

        internal object Value { get; set; }
        public Font Font { get; } = new Font();
        public XlHAlign? HorizontalAlignment { get; set; }
        public double ColumnWidth { get; set; } = 8.43;

        public void InsertIndent(int InsertAmount)
        {
            einzug += InsertAmount;
        }

        // Deletes this row: its cells go, and the rows below move up by one.
        public void Delete()
        {
            List<KeyValuePair<(int, int), Range>> verschoben = new List<KeyValuePair<(int, int), Range>>();
            foreach (KeyValuePair<(int, int), Range> zelle in blatt.zellen)
                if (zelle.Key.Item1 >= zeile) verschoben.Add(zelle);
            foreach (KeyValuePair<(int, int), Range> zelle in verschoben)
                blatt.zellen.Remove(zelle.Key);
            foreach (KeyValuePair<(int, int), Range> zelle in verschoben)
                if (zelle.Key.Item1 > zeile) blatt.zellen[(zelle.Key.Item1 - 1, zelle.Key.Item2)] = zelle.Value;
        }
    }

    public class Font
    {
        public bool Bold { get; set; }
        public double Size { get; set; } = 11;
    }
}
