// Stands in for Microsoft.Office.Interop.Excel. Excel is a host program these machines lack: this plain
// stand-in keeps workbooks, sheets and cell values in memory. SaveAs writes the cell values as a
// tab-separated text file (not an Excel format), which Workbooks.Open reads back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlExcel8 = 56, xlOpenXMLWorkbook = 51 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
    public enum XlSaveConflictResolution { xlUserResolution = 1, xlLocalSessionChanges = 2, xlOtherSessionChanges = 3 }
    public enum XlSheetType { xlWorksheet = -4167 }

    public class Application
    {
        public Application() { Workbooks = new Workbooks(this); }

        public bool Visible { get; set; }
        public Workbooks Workbooks { get; }
        public Window ActiveWindow { get; } = new Window();
        public Workbook ActiveWorkbook { get; internal set; }
        public Worksheet ActiveSheet { get { return ActiveWorkbook?.ActiveSheet; } }

        /// <summary>The cells of the active sheet.</summary>
        public Range Cells { get { return ActiveSheet.Cells; } }

        public void Quit() { Workbooks.Clear(); }
    }

    public class Window
    {
        public int SplitRow { get; set; }
        public bool FreezePanes { get; set; }
    }

    public class Workbooks : List<Workbook>
    {
        private readonly Application app;
        internal Workbooks(Application app) { this.app = app; }

        /// <summary>A new workbook with three empty sheets.</summary>
        public Workbook Add(object Template = null)
        {
            Workbook book = new Workbook(app, "");
            for (int i = 1; i <= 3; i++)
                book.Sheets.Add(null, null, 1, XlSheetType.xlWorksheet);
            base.Add(book);
            app.ActiveWorkbook = book;
            return book;
        }

        /// <summary>Reads a file that this stand-in's SaveAs wrote; any other file throws.</summary>
        public Workbook Open(string Filename)
        {
            byte[] raw = File.ReadAllBytes(Filename);
            if (Array.IndexOf(raw, (byte)0) >= 0)
                throw new IOException("The Excel stand-in reads only the text files it writes: " + Filename);
            Workbook book = new Workbook(app, Filename);
            Worksheet sheet = null;
            int row = 0;
            foreach (string line in Encoding.UTF8.GetString(raw).Replace("\r", "").Split('\n'))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    sheet = (Worksheet)book.Sheets.Add(null, null, 1, XlSheetType.xlWorksheet);
                    sheet.Name = line.Substring(1, line.Length - 2);
                    row = 0;
                    continue;
                }
                if (sheet == null || line.Length == 0)
                    continue;
                row++;
                string[] cells = line.Split('\t');
                for (int c = 0; c < cells.Length; c++)
                    if (cells[c] != "")
                        sheet.SetValue(row, c + 1, cells[c]);
            }
            if (book.Sheets.Count == 0)
                throw new IOException("No sheet found in " + Filename);
            base.Add(book);
            app.ActiveWorkbook = book;
            return book;
        }
    }

    public class Workbook
    {
        internal Workbook(Application app, string fullName)
        {
            Application = app;
            FullName = fullName;
            Sheets = new Sheets(this);
        }

        public Application Application { get; }
        public string FullName { get; private set; }
        public Sheets Sheets { get; }
        public Sheets Worksheets { get { return Sheets; } }
        public Worksheet ActiveSheet { get; internal set; }

        public void Activate() { Application.ActiveWorkbook = this; }

        /// <summary>
        /// The format and other options are ignored here, and the file is always tab-separated
        /// text. Excel writes the given format.
        /// </summary>
        public void SaveAs(object Filename, params object[] options)
        {
            StringBuilder text = new StringBuilder();
            foreach (Worksheet sheet in Sheets)
            {
                text.Append('[').Append(sheet.Name).Append("]\n");
                Range used = sheet.UsedRange;
                for (int r = 1; r <= used.Rows.Count; r++)
                {
                    for (int c = 1; c <= used.Columns.Count; c++)
                        text.Append(c > 1 ? "\t" : "").Append(Convert.ToString(sheet.GetValue(r, c)));
                    text.Append('\n');
                }
            }
            File.WriteAllText(Filename.ToString(), text.ToString(), Encoding.UTF8);
            FullName = Filename.ToString();
        }

        /// <summary>
        /// SaveChanges and the other arguments are ignored, so nothing is written, unlike Excel's
        /// Close(true).
        /// </summary>
        public void Close(params object[] options) { Application.Workbooks.Remove(this); }
    }

    public class Sheets : List<Worksheet>
    {
        private readonly Workbook book;
        internal Sheets(Workbook book) { this.book = book; }

        public new Worksheet this[int index] { get { return base[index - 1]; } }

        /// <summary>Adds a sheet before the given one (or at the end) and makes it the active sheet.</summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            Worksheet sheet = new Worksheet(book);
            sheet.Name = "Sheet" + (base.Count + 1).ToString();
            int at = Before is Worksheet b ? IndexOf(b) : After is Worksheet a ? IndexOf(a) + 1 : base.Count;
            Insert(Math.Max(0, at), sheet);
            book.ActiveSheet = sheet;
            return sheet;
        }
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range UsedRange { get; }
    }

    public class Worksheet : _Worksheet
    {
        private readonly Dictionary<(int, int), object> values = new Dictionary<(int, int), object>();
        internal const int MaxRows = 1048576, MaxColumns = 16384;

        internal Worksheet(Workbook book) { Workbook = book; }

        internal Workbook Workbook { get; }
        public string Name { get; set; } = "";
        public Application Application { get { return Workbook?.Application; } }

        public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns, RangeKind.Cells); } }
        public Range Rows { get { return new Range(this, 1, 1, MaxRows, MaxColumns, RangeKind.Rows); } }
        public Range Columns { get { return new Range(this, 1, 1, MaxRows, MaxColumns, RangeKind.Columns); } }
        /// <summary>Indexed like Excel's Range property: Range["A1:B2"] or Range[cell1, cell2].</summary>
        public Range Range { get { return Cells; } }

        /// <summary>From A1 to the last row and column holding a value.</summary>
        public Range UsedRange
        {
            get
            {
                int rows = values.Count == 0 ? 1 : values.Keys.Max(k => k.Item1);
                int cols = values.Count == 0 ? 1 : values.Keys.Max(k => k.Item2);
                return new Range(this, 1, 1, rows, cols, RangeKind.Cells);
            }
        }

        public void Activate()
        {
            if (Workbook == null) return;
            Workbook.ActiveSheet = this;
            Workbook.Activate();
        }

        public void SaveAs(string Filename, params object[] options) { Workbook.SaveAs(Filename, options); }

        internal object GetValue(int row, int col)
        {
            object v;
            return values.TryGetValue((row, col), out v) ? v : null;
        }

        internal void SetValue(int row, int col, object value)
        {
            if (value == null) values.Remove((row, col));
            else values[(row, col)] = value;
        }
    }

    public enum RangeKind { Cells, Rows, Columns }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly RangeKind kind;
        internal readonly int Row1, Col1, Row2, Col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2, RangeKind kind)
        {
            this.sheet = sheet; Row1 = row1; Col1 = col1; Row2 = row2; Col2 = col2; this.kind = kind;
        }

        public Range Cells { get { return new Range(sheet, Row1, Col1, Row2, Col2, RangeKind.Cells); } }
        public Range Rows { get { return new Range(sheet, Row1, Col1, Row2, Col2, RangeKind.Rows); } }
        public Range Columns { get { return new Range(sheet, Row1, Col1, Row2, Col2, RangeKind.Columns); } }
        public Range EntireColumn { get { return new Range(sheet, 1, Col1, Worksheet.MaxRows, Col2, RangeKind.Columns); } }
        public int Count { get { return kind == RangeKind.Rows ? Row2 - Row1 + 1 : kind == RangeKind.Columns ? Col2 - Col1 + 1 : (Row2 - Row1 + 1) * (Col2 - Col1 + 1); } }
        /// <summary>
        /// Each Range gets its own Font and NumberFormat, and nothing stores them on the sheet, so
        /// formatting set through a cell is lost. In Excel the formatting stays on the cells.
        /// </summary>
        public Font Font { get; } = new Font();
        public object NumberFormat { get; set; } = "General";
        /// <summary>
        /// This resizes nothing, unlike Excel.
        /// </summary>
        public object AutoFit() { return true; }

        /// <summary>
        /// [row, column] is a cell relative to this range; ["A1:C3"] an address; [cell1, cell2] the span of two ranges;
        /// a single number picks a row of Rows, a column of Columns, or the n-th cell.
        /// </summary>
        public dynamic this[object a, object b = null]
        {
            // dynamic as in Excel's interop, so that "Cells[r, c] = text" compiles.
            get { return Select(a, b); }
            set { Select(a, b).Value2 = (object)value; }
        }

        private Range Select(object a, object b)
        {
            if (a is string address)
                return Address(address);
            if (a is Range r1 && b is Range r2)
                return new Range(sheet, Math.Min(r1.Row1, r2.Row1), Math.Min(r1.Col1, r2.Col1), Math.Max(r1.Row2, r2.Row2), Math.Max(r1.Col2, r2.Col2), RangeKind.Cells);
            int i = Convert.ToInt32(a);
            if (b != null)
            {
                int j = Convert.ToInt32(b);
                return new Range(sheet, Row1 + i - 1, Col1 + j - 1, Row1 + i - 1, Col1 + j - 1, RangeKind.Cells);
            }
            if (kind == RangeKind.Rows)
                return new Range(sheet, Row1 + i - 1, Col1, Row1 + i - 1, Col2, RangeKind.Cells);
            if (kind == RangeKind.Columns)
                return new Range(sheet, Row1, Col1 + i - 1, Row2, Col1 + i - 1, RangeKind.Cells);
            int width = Col2 - Col1 + 1;
            return new Range(sheet, Row1 + (i - 1) / width, Col1 + (i - 1) % width, Row1 + (i - 1) / width, Col1 + (i - 1) % width, RangeKind.Cells);
        }

        private Range Address(string address)
        {
            string[] parts = address.Replace("$", "").Split(':');
            int[] first = ParseCell(parts[0]);
            int[] last = parts.Length > 1 ? ParseCell(parts[1]) : first;
            return new Range(sheet, first[0], first[1], last[0], last[1], RangeKind.Cells);
        }

        private static int[] ParseCell(string cell)
        {
            int col = 0, i = 0;
            for (; i < cell.Length && char.IsLetter(cell[i]); i++)
                col = col * 26 + (char.ToUpperInvariant(cell[i]) - 'A' + 1);
            return new[] { int.Parse(cell.Substring(i)), col };
        }

        /// <summary>One cell's value, or an object[,] for several cells. Setting an object[,] fills the cells from it.</summary>
        public object Value2
        {
            get
            {
                if (Row1 == Row2 && Col1 == Col2)
                    return sheet.GetValue(Row1, Col1);
                // This array is zero-based, unlike Excel, whose multi-cell Value2 gives an
                // object[,] with lower bounds of 1.
                object[,] all = new object[Row2 - Row1 + 1, Col2 - Col1 + 1];
                for (int r = Row1; r <= Row2; r++)
                    for (int c = Col1; c <= Col2; c++)
                        all[r - Row1, c - Col1] = sheet.GetValue(r, c);
                return all;
            }
            set
            {
                if (value is object[,] array)
                {
                    for (int r = 0; r < array.GetLength(0) && Row1 + r <= Row2; r++)
                        for (int c = 0; c < array.GetLength(1) && Col1 + c <= Col2; c++)
                            sheet.SetValue(Row1 + r, Col1 + c, array[r, c]);
                    return;
                }
                for (int r = Row1; r <= Row2; r++)
                    for (int c = Col1; c <= Col2; c++)
                        sheet.SetValue(r, c, value);
            }
        }

        public object Value
        {
            get { return Value2; }
            set { Value2 = value; }
        }
    }

    public class Font
    {
        public object Bold { get; set; } = false;
        public object Color { get; set; } = 0;
        public object Name { get; set; } = "Calibri";
        public object Size { get; set; } = 11;
    }
}
