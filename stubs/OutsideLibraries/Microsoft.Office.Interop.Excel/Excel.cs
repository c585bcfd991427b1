// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host program, not on this machine): the workbook the
// program builds through Application/Workbook/Worksheet/Range is kept in an NPOI workbook, which Save and SaveAs
// write as .xls (xlWorkbookNormal) or .xlsx. Nothing is shown on screen; Visible and Quit only record the call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlWorkbookNormal = -4143,
        xlOpenXMLWorkbook = 51,
    }

    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignLeft = -4131,
        xlHAlignRight = -4152,
    }

    public enum XlVAlign
    {
        xlVAlignCenter = -4108,
        xlVAlignTop = -4160,
        xlVAlignBottom = -4107,
    }

    /// <summary>Excel itself; here the holder of the workbooks the program makes.</summary>
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; }
        public bool Visible { get; set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> _books = new List<Workbook>();

        /// <summary>A new workbook with one worksheet (the template argument is not read).</summary>
        public Workbook Add(object Template)
        {
            var book = new Workbook();
            _books.Add(book);
            return book;
        }

        public int Count => _books.Count;
    }

    public class Workbook
    {
        private IWorkbook _workbook = new HSSFWorkbook();
        private readonly Dictionary<string, ICellStyle> _styles = new Dictionary<string, ICellStyle>();
        private readonly Dictionary<string, IFont> _fonts = new Dictionary<string, IFont>();
        private string _path;

        internal Workbook()
        {
            Worksheets = new Sheets(this);
            Worksheets.Add();
        }

        internal IWorkbook Book => _workbook;
        public Sheets Worksheets { get; }
        public bool Saved { get; set; }

        /// <summary>Remembers the path and format, and writes the workbook there.</summary>
        public void SaveAs(object Filename, object FileFormat = null)
        {
            _path = Convert.ToString(Filename);
            bool xlsx = FileFormat is XlFileFormat format ? format == XlFileFormat.xlOpenXMLWorkbook
                : string.Equals(Path.GetExtension(_path), ".xlsx", StringComparison.OrdinalIgnoreCase);
            if (xlsx && _workbook is HSSFWorkbook)
                _workbook = CopyTo(new XSSFWorkbook());
            Save();
        }

        /// <summary>Writes the workbook to the path SaveAs gave.</summary>
        public void Save()
        {
            if (_path == null)
                throw new InvalidOperationException("The workbook has no file yet: call SaveAs first.");
            foreach (var sheet in Worksheets.All)
                sheet.ApplyFormats();
            using (var stream = File.Create(_path))
                _workbook.Write(stream);
            Saved = true;
        }

        /// <summary>
        /// SaveChanges, Filename and RouteWorkbook are ignored, and nothing is written or released.
        /// In Excel, Close with SaveChanges true saves the workbook first.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
        }

        internal ICellStyle Style(CellFormat format)
        {
            var key = format.Key;
            if (!_styles.TryGetValue(key, out var style))
            {
                style = _workbook.CreateCellStyle();
                if (format.Text)
                    style.DataFormat = _workbook.CreateDataFormat().GetFormat("@");
                if (format.HorizontalCenter)
                    style.Alignment = HorizontalAlignment.Center;
                if (format.VerticalCenter)
                    style.VerticalAlignment = VerticalAlignment.Center;
                if (format.Border)
                    style.BorderTop = style.BorderBottom = style.BorderLeft = style.BorderRight = BorderStyle.Thin;
                if (format.FontName != null || format.FontSize > 0 || format.Bold)
                    style.SetFont(Font(format));
                _styles[key] = style;
            }
            return style;
        }

        private IFont Font(CellFormat format)
        {
            var key = format.FontName + "|" + format.FontSize + "|" + format.Bold;
            if (!_fonts.TryGetValue(key, out var font))
            {
                font = _workbook.CreateFont();
                if (format.FontName != null)
                    font.FontName = format.FontName;
                if (format.FontSize > 0)
                    font.FontHeightInPoints = format.FontSize;
                font.IsBold = format.Bold;
                _fonts[key] = font;
            }
            return font;
        }

        /// <summary>Moves the sheets (values and merges) into a workbook of the other file kind.</summary>
        private IWorkbook CopyTo(IWorkbook target)
        {
            for (int i = 0; i < _workbook.NumberOfSheets; i++)
            {
                var from = _workbook.GetSheetAt(i);
                var to = target.CreateSheet(from.SheetName);
                foreach (IRow row in from)
                    foreach (var cell in row.Cells)
                        to.CreateRow(row.RowNum).CreateCell(cell.ColumnIndex).SetCellValue(cell.ToString());
                for (int m = 0; m < from.NumMergedRegions; m++)
                    to.AddMergedRegion(from.GetMergedRegion(m));
            }
            _styles.Clear();
            _fonts.Clear();
            return target;
        }
    }

    /// <summary>The worksheets of a workbook, numbered from 1 as in Excel.</summary>
    public class Sheets
    {
        private readonly Workbook _book;
        private readonly List<Worksheet> _sheets = new List<Worksheet>();

        internal Sheets(Workbook book)
        {
            _book = book;
        }

        internal IEnumerable<Worksheet> All => _sheets;

        public object this[object Index] => Index is string name ? _sheets.First(s => s.Name == name) : _sheets[Convert.ToInt32(Index) - 1];

        public int Count => _sheets.Count;

        /// <summary>
        /// Before, After, Count and Type are ignored: one sheet is always appended last and named
        /// Sheet plus the new count. Excel adds Count sheets where Before or After says, or before
        /// the active sheet when neither is given.
        /// </summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            var sheet = new Worksheet(_book, "Sheet" + (_sheets.Count + 1));
            _sheets.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        private readonly Workbook _book;
        private string _name;
        internal readonly Dictionary<(int Row, int Column), CellFormat> Formats = new Dictionary<(int, int), CellFormat>();
        internal readonly HashSet<int> AutoFitColumns = new HashSet<int>();

        internal Worksheet(Workbook book, string name)
        {
            _book = book;
            _name = name;
            book.Book.CreateSheet(name);
        }

        internal ISheet Sheet => _book.Book.GetSheet(_name);

        public string Name
        {
            get => _name;
            set
            {
                _book.Book.SetSheetName(_book.Book.GetSheetIndex(_name), value);
                _name = value;
            }
        }

        /// <summary>Every cell that holds a value.</summary>
        public Range Cells
        {
            // Excel's Cells is every cell of the sheet, but this stub gives only the block from A1
            // to the last used row and column.
            get
            {
                int lastRow = Math.Max(Sheet.LastRowNum, 0);
                int lastColumn = Enumerable.Range(0, lastRow + 1).Select(r => (int)(Sheet.GetRow(r)?.LastCellNum ?? 0)).DefaultIfEmpty(0).Max();
                return new Range(this, 0, 0, lastRow, Math.Max(lastColumn - 1, 0));
            }
        }

        /// <summary>The range "A1", "A1:H5", or from Cell1's top-left to Cell2's bottom-right.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            // Excel accepts a Range object as Cell1 or Cell2, but here it becomes its type name
            // and is refused as not a cell reference.
            var first = Address(Convert.ToString(Cell1));
            var second = Cell2 == null || Cell2 is System.Reflection.Missing ? first : Address(Convert.ToString(Cell2));
            return new Range(this, Math.Min(first.Item1, second.Item1), Math.Min(first.Item2, second.Item2),
                Math.Max(first.Item3, second.Item3), Math.Max(first.Item4, second.Item4));
        }

        private static (int, int, int, int) Address(string address)
        {
            var parts = address.Replace("$", "").Split(':');
            var a = Cell(parts[0]);
            var b = parts.Length > 1 ? Cell(parts[1]) : a;
            return (a.Row, a.Column, b.Row, b.Column);
        }

        private static (int Row, int Column) Cell(string reference)
        {
            var match = Regex.Match(reference.Trim().ToUpperInvariant(), "^([A-Z]+)([0-9]+)$");
            if (!match.Success)
                throw new ArgumentException("Not a cell reference: " + reference);
            int column = match.Groups[1].Value.Aggregate(0, (sum, letter) => sum * 26 + letter - 'A' + 1) - 1;
            return (int.Parse(match.Groups[2].Value) - 1, column);
        }

        internal CellFormat Format(int row, int column)
        {
            if (!Formats.TryGetValue((row, column), out var format))
                Formats[(row, column)] = format = new CellFormat();
            return format;
        }

        internal ICell CellAt(int row, int column)
        {
            var sheetRow = Sheet.GetRow(row) ?? Sheet.CreateRow(row);
            return sheetRow.GetCell(column) ?? sheetRow.CreateCell(column);
        }

        internal void ApplyFormats()
        {
            foreach (var entry in Formats)
                CellAt(entry.Key.Row, entry.Key.Column).CellStyle = _book.Style(entry.Value);
            foreach (var column in AutoFitColumns)
                Sheet.AutoSizeColumn(column);
        }
    }

    /// <summary>How one cell is to look; turned into a shared cell style when the workbook is written.</summary>
    internal sealed class CellFormat
    {
        public bool Text, HorizontalCenter, VerticalCenter, Border, Bold;
        public string FontName;
        public double FontSize;
        public string Key => Text + "|" + HorizontalCenter + "|" + VerticalCenter + "|" + Border + "|" + FontName + "|" + FontSize + "|" + Bold;
    }

    /// <summary>A block of cells; what is set on it goes to each of its cells.</summary>
    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _firstRow, _firstColumn, _lastRow, _lastColumn;

        internal Range(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            _sheet = sheet;
            _firstRow = firstRow;
            _firstColumn = firstColumn;
            _lastRow = lastRow;
            _lastColumn = lastColumn;
        }

        private IEnumerable<(int Row, int Column)> Each()
        {
            for (int row = _firstRow; row <= _lastRow; row++)
                for (int column = _firstColumn; column <= _lastColumn; column++)
                    yield return (row, column);
        }

        private void Format(Action<CellFormat> change)
        {
            foreach (var (row, column) in Each())
                change(_sheet.Format(row, column));
        }

        /// <summary>The value of the top-left cell; setting it writes every cell of the range.</summary>
        public object FormulaR1C1
        {
            // The getter always gives the top-left cell as a string, even for a number. Excel's
            // Value2 gives a double for a number and an array for a range of several cells.
            get => _sheet.CellAt(_firstRow, _firstColumn).ToString();
            set
            {
                foreach (var (row, column) in Each())
                {
                    var cell = _sheet.CellAt(row, column);
                    // A string starting with = is stored as text, not turned into a formula as
                    // Excel does.
                    if (value is double || value is int || value is decimal)
                        cell.SetCellValue(Convert.ToDouble(value));
                    else
                        cell.SetCellValue(Convert.ToString(value));
                }
            }
        }

        public object Value2 { get => FormulaR1C1; set => FormulaR1C1 = value; }

        /// <summary>"@" makes the cells text cells.</summary>
        public object NumberFormatLocal
        {
            // This getter, like the other format getters here, always gives null, while Excel
            // reports the current setting.
            get => null;
            set => Format(f => f.Text = Convert.ToString(value) == "@");
        }

        public object HorizontalAlignment
        {
            get => null;
            // Only centring is kept: xlHAlignLeft or xlHAlignRight clears it and leaves general
            // alignment, while Excel aligns the cells left or right.
            set => Format(f => f.HorizontalCenter = value is XlHAlign align && align == XlHAlign.xlHAlignCenter);
        }

        public object VerticalAlignment
        {
            get => null;
            set => Format(f => f.VerticalCenter = value is XlVAlign align && align == XlVAlign.xlVAlignCenter);
        }

        public Borders Borders => new Borders(this);
        public Font Font => new Font(this);

        /// <summary>The same cells, taken as columns.</summary>
        public Range Columns => this;

        /// <summary>The whole columns of the range.</summary>
        public Range EntireColumn => new Range(_sheet, 0, _firstColumn, Math.Max(_sheet.Sheet.LastRowNum, _lastRow), _lastColumn);

        /// <summary>Widens the columns to their contents when the workbook is written.</summary>
        public object AutoFit()
        {
            for (int column = _firstColumn; column <= _lastColumn; column++)
                _sheet.AutoFitColumns.Add(column);
            return true;
        }

        /// <summary>
        /// Across is ignored, so even Across true merges the whole block into one cell, while Excel
        /// merges each row on its own.
        /// </summary>
        public void Merge(object Across = null)
        {
            if (_lastRow > _firstRow || _lastColumn > _firstColumn)
                _sheet.Sheet.AddMergedRegion(new CellRangeAddress(_firstRow, _lastRow, _firstColumn, _lastColumn));
        }

        internal void SetBorder(bool on) => Format(f => f.Border = on);
        internal void SetFontName(string name) => Format(f => f.FontName = name);
        internal void SetFontSize(double size) => Format(f => f.FontSize = size);
        internal void SetBold(bool bold) => Format(f => f.Bold = bold);
    }

    /// <summary>The borders of a range: LineStyle 1 (xlContinuous) draws thin lines round every cell.</summary>
    public class Borders
    {
        private readonly Range _range;

        internal Borders(Range range)
        {
            _range = range;
        }

        public object ColorIndex { get; set; }

        /// <summary>
        /// Any LineStyle other than 1 clears the borders, unlike Excel's dashed or double lines;
        /// ColorIndex is stored but never drawn.
        /// </summary>
        public object LineStyle
        {
            get => null;
            set => _range.SetBorder(Convert.ToInt32(value) == 1);
        }
    }

    public class Font
    {
        private readonly Range _range;

        internal Font(Range range)
        {
            _range = range;
        }

        public object Name { get => null; set => _range.SetFontName(Convert.ToString(value)); }
        public object Size { get => null; set => _range.SetFontSize(Convert.ToDouble(value)); }
        public object Bold { get => null; set => _range.SetBold(Convert.ToBoolean(value)); }
    }
}
