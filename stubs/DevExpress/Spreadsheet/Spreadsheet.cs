// Stands in for the DevExpress library (DevExpress.Spreadsheet): the called members only, written from the
// program's callers. A Workbook holds an NPOI workbook (xlsx or xls) and reads and writes it for real; the
// worksheet, range, cell, row and column objects are views over NPOI sheets, rows and cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, OpenXml, Xlsx, Xls, Xlsm, Csv, Text }
    public enum SpreadsheetDocumentFormat { Undefined, Xlsx, Xls, Pdf, Html, Csv }
    public enum CellValueType { None, Numeric, Text, Boolean, DateTime, Error }
    public enum BorderLineStyle { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot, DashDotDot, MediumDashDotDot, SlantDashDot }
    public enum SpreadsheetHorizontalAlignment { General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }
    public enum SpreadsheetVerticalAlignment { Top, Center, Bottom, Justify, Distributed }

    /// <summary>A cell's value: empty, number, text, truth value, date or error.</summary>
    public sealed class CellValue : IEquatable<CellValue>
    {
        public static readonly CellValue Empty = new CellValue(CellValueType.None, null);

        private readonly object value;

        private CellValue(CellValueType type, object value) { Type = type; this.value = value; }

        public CellValueType Type { get; private set; }
        public bool IsEmpty { get { return Type == CellValueType.None; } }
        public bool IsText { get { return Type == CellValueType.Text; } }
        public bool IsNumeric { get { return Type == CellValueType.Numeric; } }
        public bool IsError { get { return Type == CellValueType.Error; } }
        public string TextValue { get { return IsText || IsError ? (string)value : null; } }
        public double NumericValue { get { return IsNumeric ? (double)value : Type == CellValueType.DateTime ? ((DateTime)value).ToOADate() : 0d; } }
        public bool BooleanValue { get { return Type == CellValueType.Boolean && (bool)value; } }
        public DateTime DateTimeValue { get { return Type == CellValueType.DateTime ? (DateTime)value : IsNumeric ? DateTime.FromOADate((double)value) : DateTime.MinValue; } }

        public static CellValue FromText(string text) { return text == null ? Empty : new CellValue(CellValueType.Text, text); }
        internal static CellValue FromError(string text) { return new CellValue(CellValueType.Error, text); }

        /// <summary>The value for a .NET object: numbers, text, truth values and dates keep their kind.</summary>
        public static CellValue FromObject(object value)
        {
            switch (value)
            {
                case null: return Empty;
                case DBNull _: return Empty;
                case CellValue cellValue: return cellValue;
                case string text: return FromText(text);
                case bool flag: return new CellValue(CellValueType.Boolean, flag);
                case DateTime date: return new CellValue(CellValueType.DateTime, date);
                case char c: return FromText(c.ToString());
                case IConvertible convertible when value.GetType().IsPrimitive || value is decimal:
                    return new CellValue(CellValueType.Numeric, convertible.ToDouble(CultureInfo.InvariantCulture));
                default: return FromText(value.ToString());
            }
        }

        public object ToObject() { return value; }

        public static implicit operator CellValue(string value) { return FromText(value); }
        public static implicit operator CellValue(double value) { return new CellValue(CellValueType.Numeric, value); }
        public static implicit operator CellValue(int value) { return new CellValue(CellValueType.Numeric, (double)value); }
        public static implicit operator CellValue(long value) { return new CellValue(CellValueType.Numeric, (double)value); }
        public static implicit operator CellValue(float value) { return new CellValue(CellValueType.Numeric, (double)value); }
        public static implicit operator CellValue(decimal value) { return new CellValue(CellValueType.Numeric, (double)value); }
        public static implicit operator CellValue(bool value) { return new CellValue(CellValueType.Boolean, value); }
        public static implicit operator CellValue(DateTime value) { return new CellValue(CellValueType.DateTime, value); }

        public override string ToString()
        {
            switch (Type)
            {
                case CellValueType.None: return string.Empty;
                case CellValueType.Numeric: return ((double)value).ToString(CultureInfo.CurrentCulture);
                case CellValueType.Boolean: return (bool)value ? "TRUE" : "FALSE";
                case CellValueType.DateTime: return ((DateTime)value).ToString(CultureInfo.CurrentCulture);
                default: return (string)value;
            }
        }

        public bool Equals(CellValue other) { return other != null && other.Type == Type && Equals(other.value, value); }
        public override bool Equals(object obj) { return Equals(obj as CellValue); }
        public override int GetHashCode() { return (int)Type ^ (value == null ? 0 : value.GetHashCode()); }
    }

    /// <summary>The workbook calls the program makes: worksheets, load, save, updates.</summary>
    public interface IWorkbook : IDisposable
    {
        WorksheetCollection Worksheets { get; }
        bool LoadDocument(string fileName);
        bool LoadDocument(string fileName, DocumentFormat format);
        bool LoadDocument(Stream stream, DocumentFormat format);
        bool LoadDocument(byte[] buffer, DocumentFormat format);
        void SaveDocument(string fileName);
        void SaveDocument(string fileName, DocumentFormat format);
        void SaveDocument(Stream stream, DocumentFormat format);
        byte[] SaveDocument(DocumentFormat format);
        void BeginUpdate();
        void EndUpdate();
        void Calculate();
    }

    /// <summary>A workbook kept in an NPOI workbook; xlsx (OpenXml) unless loaded from an xls file.</summary>
    public class Workbook : IWorkbook
    {
        private readonly Dictionary<string, ICellStyle> styleCache = new Dictionary<string, ICellStyle>();

        public Workbook()
        {
            Worksheets = new WorksheetCollection(this);
            Reset(new XSSFWorkbook());
        }

        public WorksheetCollection Worksheets { get; private set; }

        /// <summary>The workbook's document: the workbook itself.</summary>
        public IWorkbook Document { get { return this; } }

        /// <summary>Whether the workbook changed since it was loaded; the program clears the flag.</summary>
        public WorkbookHistory History { get; } = new WorkbookHistory();

        /// <summary>The names defined in the workbook (its NPOI names).</summary>
        public IEnumerable<DefinedName> DefinedNames
        {
            get
            {
                var names = new List<DefinedName>();
                for (int i = 0; i < Book.NumberOfNames; i++)
                    names.Add(new DefinedName(Book.GetNameAt(i).NameName));
                return names;
            }
        }

        /// <summary>The NPOI workbook the cells live in.</summary>
        internal NPOI.SS.UserModel.IWorkbook Book { get; private set; }
        internal bool IsXls { get { return Book is HSSFWorkbook; } }

        private void Reset(NPOI.SS.UserModel.IWorkbook book)
        {
            Book = book;
            styleCache.Clear();
            if (book.NumberOfSheets == 0) book.CreateSheet("Sheet1");
            Worksheets.Reload();
        }

        public bool LoadDocument(string fileName)
        {
            return LoadDocument(fileName, FormatOf(fileName));
        }

        public bool LoadDocument(string fileName, DocumentFormat format)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return LoadDocument(stream, format == DocumentFormat.Undefined ? FormatOf(fileName) : format);
        }

        public bool LoadDocument(byte[] buffer, DocumentFormat format)
        {
            using (var stream = new MemoryStream(buffer)) return LoadDocument(stream, format);
        }

        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            NPOI.SS.UserModel.IWorkbook book;
            // Only Xls and Undefined are told apart here. Every other format, Csv and Text
            // included, is parsed as an xlsx package, whereas DevExpress reads CSV and text files
            // as delimited text.
            if (format == DocumentFormat.Xls) book = new HSSFWorkbook(stream);
            else if (format == DocumentFormat.Undefined) book = WorkbookFactory.Create(stream);
            else book = new XSSFWorkbook(stream);
            Reset(book);
            History.IsDirty = false;
            // This always returns true; a stream NPOI cannot read throws instead. DevExpress
            // reports through this value whether the document loaded.
            return true;
        }

        public void SaveDocument(string fileName) { SaveDocument(fileName, FormatOf(fileName)); }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                SaveDocument(stream, format == DocumentFormat.Undefined ? FormatOf(fileName) : format);
        }

        public byte[] SaveDocument(DocumentFormat format)
        {
            using (var stream = new MemoryStream())
            {
                SaveDocument(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>Writes the workbook in the format asked for, converting between xls and xlsx when they differ.</summary>
        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            // Any format but Xls writes an xlsx package, so Csv, Text and Xlsm all come out as
            // plain xlsx. DevExpress writes delimited text for Csv and Text.
            bool wantXls = format == DocumentFormat.Xls || (format == DocumentFormat.Undefined && IsXls);
            var book = Book;
            if (wantXls != IsXls) book = Convert(wantXls);
            if (book is XSSFWorkbook xssf)
            {
                using (var buffer = new MemoryStream())
                {
                    xssf.Write(buffer, true);
                    buffer.Position = 0;
                    buffer.CopyTo(stream);
                }
            }
            else book.Write(stream);
        }

        /// <summary>Copies values, formulas, formats, merged areas, column widths and hidden rows and columns
        /// into a workbook of the other kind.</summary>
        private NPOI.SS.UserModel.IWorkbook Convert(bool toXls)
        {
            NPOI.SS.UserModel.IWorkbook target = toXls ? (NPOI.SS.UserModel.IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var styles = new Dictionary<short, ICellStyle>();
            for (int s = 0; s < Book.NumberOfSheets; s++)
            {
                var source = Book.GetSheetAt(s);
                var sheet = target.CreateSheet(source.SheetName);
                int lastColumn = 0;
                for (int r = source.FirstRowNum; r <= source.LastRowNum; r++)
                {
                    var row = source.GetRow(r);
                    if (row == null) continue;
                    var newRow = sheet.CreateRow(r);
                    newRow.Height = row.Height;
                    newRow.ZeroHeight = row.ZeroHeight;
                    lastColumn = Math.Max(lastColumn, row.LastCellNum);
                    foreach (var cell in row.Cells)
                    {
                        var newCell = newRow.CreateCell(cell.ColumnIndex);
                        if (cell.CellStyle != null && cell.CellStyle.Index != 0) newCell.CellStyle = CopyStyle(cell.CellStyle, target, styles);
                        switch (cell.CellType)
                        {
                            case CellType.Numeric: newCell.SetCellValue(cell.NumericCellValue); break;
                            case CellType.String: newCell.SetCellValue(cell.StringCellValue); break;
                            case CellType.Boolean: newCell.SetCellValue(cell.BooleanCellValue); break;
                            case CellType.Formula: newCell.SetCellFormula(cell.CellFormula); break;
                        }
                    }
                }
                for (int m = 0; m < source.NumMergedRegions; m++) sheet.AddMergedRegion(source.GetMergedRegion(m));
                for (int c = 0; c < lastColumn; c++)
                {
                    sheet.SetColumnWidth(c, source.GetColumnWidth(c));
                    if (source.IsColumnHidden(c)) sheet.SetColumnHidden(c, true);
                }
            }
            return target;
        }

        /// <summary>A style of the target workbook like one of this workbook, made once per source style.</summary>
        private ICellStyle CopyStyle(ICellStyle source, NPOI.SS.UserModel.IWorkbook target, Dictionary<short, ICellStyle> made)
        {
            if (made.TryGetValue(source.Index, out var style)) return style;
            style = target.CreateCellStyle();
            style.Alignment = source.Alignment;
            style.VerticalAlignment = source.VerticalAlignment;
            style.WrapText = source.WrapText;
            style.Indention = source.Indention;
            style.BorderTop = source.BorderTop;
            style.BorderBottom = source.BorderBottom;
            style.BorderLeft = source.BorderLeft;
            style.BorderRight = source.BorderRight;
            style.DataFormat = target.CreateDataFormat().GetFormat(source.GetDataFormatString() ?? "General");
            var fill = FillColorOf(Book, source);
            if (!fill.IsEmpty) SetFill(target, style, fill);
            var sourceFont = Book.GetFontAt(source.FontIndex);
            var font = target.CreateFont();
            font.FontName = sourceFont.FontName;
            font.FontHeight = sourceFont.FontHeight;
            font.IsBold = sourceFont.IsBold;
            font.IsItalic = sourceFont.IsItalic;
            font.Underline = sourceFont.Underline;
            font.IsStrikeout = sourceFont.IsStrikeout;
            SetFontColor(target, font, FontColorOf(Book, sourceFont));
            style.SetFont(font);
            made[source.Index] = style;
            return style;
        }

        private static DocumentFormat FormatOf(string fileName)
        {
            // Only ".xls" is recognised, so ".csv", ".txt" and ".xlsm" files are treated as xlsx.
            // DevExpress picks the format that matches the extension.
            return string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase) ? DocumentFormat.Xls : DocumentFormat.Xlsx;
        }

        /// <summary>
        /// Both bodies are empty here, so nothing is held back between the calls, while DevExpress
        /// suspends workbook updates until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        private int changedEventSuspended;

        /// <summary>While suspended, a spreadsheet control showing the workbook raises no cell-changed events.</summary>
        public void SuspendChangedEvent() { changedEventSuspended++; }
        public void ResumeChangedEvent() { if (changedEventSuspended > 0) changedEventSuspended--; }
        internal bool IsChangedEventSuspended { get { return changedEventSuspended > 0; } }

        /// <summary>Evaluates every formula of the workbook.</summary>
        public void Calculate()
        {
            Book.GetCreationHelper().CreateFormulaEvaluator().EvaluateAll();
        }

        public void Dispose() { Book.Close(); }

        /// <summary>A style like the cell's own with one change made; the same change on the same style is made once.</summary>
        internal ICellStyle DeriveStyle(ICellStyle from, string change, Action<ICellStyle> apply)
        {
            string key = from.Index + "|" + change;
            if (!styleCache.TryGetValue(key, out var style))
            {
                style = Book.CreateCellStyle();
                style.CloneStyleFrom(from);
                apply(style);
                styleCache[key] = style;
            }
            return style;
        }

        /// <summary>A font like the given one with one change made.</summary>
        internal IFont DeriveFont(IFont from, Action<IFont> apply)
        {
            var font = Book.CreateFont();
            font.FontName = from.FontName;
            font.FontHeight = from.FontHeight;
            font.IsBold = from.IsBold;
            font.IsItalic = from.IsItalic;
            font.Underline = from.Underline;
            font.IsStrikeout = from.IsStrikeout;
            font.Color = from.Color;
            if (from is XSSFFont xFrom && font is XSSFFont xFont && xFrom.GetXSSFColor() != null) xFont.SetColor(xFrom.GetXSSFColor());
            apply(font);
            return font;
        }

        internal void SetFontColor(IFont font, Color color) { SetFontColor(Book, font, color); }
        internal Color GetFontColor(IFont font) { return FontColorOf(Book, font); }
        internal void SetFillColor(ICellStyle style, Color color) { SetFill(Book, style, color); }
        internal Color GetFillColor(ICellStyle style) { return FillColorOf(Book, style); }

        private static void SetFontColor(NPOI.SS.UserModel.IWorkbook book, IFont font, Color color)
        {
            if (font is XSSFFont xFont) xFont.SetColor(ToXssf(color));
            else font.Color = ((HSSFWorkbook)book).GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
        }

        private static Color FontColorOf(NPOI.SS.UserModel.IWorkbook book, IFont font)
        {
            byte[] rgb = font is XSSFFont xFont ? xFont.GetXSSFColor()?.RGB : ((HSSFFont)font).GetHSSFColor((HSSFWorkbook)book)?.RGB;
            return rgb == null || rgb.Length < 3 ? Color.Black : Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        private static void SetFill(NPOI.SS.UserModel.IWorkbook book, ICellStyle style, Color color)
        {
            if (color.IsEmpty || color.A == 0) { style.FillPattern = FillPattern.NoFill; return; }
            style.FillPattern = FillPattern.SolidForeground;
            if (style is XSSFCellStyle xStyle) xStyle.SetFillForegroundColor(ToXssf(color));
            else style.FillForegroundColor = ((HSSFWorkbook)book).GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
        }

        private static Color FillColorOf(NPOI.SS.UserModel.IWorkbook book, ICellStyle style)
        {
            if (style.FillPattern == FillPattern.NoFill) return Color.Empty;
            byte[] rgb = style is XSSFCellStyle xStyle ? (xStyle.FillForegroundColorColor as XSSFColor)?.RGB
                : ((HSSFWorkbook)book).GetCustomPalette().GetColor(style.FillForegroundColor)?.RGB;
            return rgb == null || rgb.Length < 3 ? Color.Empty : Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        internal short ColorIndex(Color color)
        {
            if (IsXls) return ((HSSFWorkbook)Book).GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
            return IndexedColors.Black.Index;
        }

        private static XSSFColor ToXssf(Color color)
        {
            var xColor = new XSSFColor();
            xColor.SetRgb(new[] { color.R, color.G, color.B });
            return xColor;
        }
    }

    /// <summary>The change state of a workbook.</summary>
    public class WorkbookHistory
    {
        public bool IsDirty { get; set; }
    }

    /// <summary>The worksheets of a workbook, by place and by name.</summary>
    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> sheets = new List<Worksheet>();
        private Worksheet active;

        internal WorksheetCollection(Workbook workbook) { this.workbook = workbook; }

        internal void Reload()
        {
            sheets.Clear();
            for (int i = 0; i < workbook.Book.NumberOfSheets; i++) sheets.Add(new Worksheet(workbook, workbook.Book.GetSheetAt(i)));
            active = sheets.Count == 0 ? null : sheets[Math.Min(Math.Max(workbook.Book.ActiveSheetIndex, 0), sheets.Count - 1)];
        }

        public int Count { get { return sheets.Count; } }
        public Worksheet this[int index] { get { return sheets[index]; } }
        public Worksheet this[string name] { get { return sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        public bool Contains(string name) { return this[name] != null; }

        public Worksheet ActiveWorksheet
        {
            get { return active; }
            set { active = value; if (value != null) workbook.Book.SetActiveSheet(sheets.IndexOf(value)); }
        }

        public Worksheet Add() { return Add(NextName()); }

        public Worksheet Add(string name)
        {
            var sheet = new Worksheet(workbook, workbook.Book.CreateSheet(name));
            sheets.Add(sheet);
            return sheet;
        }

        public Worksheet Insert(int index, string name)
        {
            var sheet = Add(name);
            workbook.Book.SetSheetOrder(name, index);
            sheets.Remove(sheet);
            sheets.Insert(index, sheet);
            return sheet;
        }

        public void Remove(Worksheet sheet) { RemoveAt(sheets.IndexOf(sheet)); }

        public void RemoveAt(int index)
        {
            if (index < 0) return;
            var sheet = sheets[index];
            workbook.Book.RemoveSheetAt(index);
            sheets.RemoveAt(index);
            if (active == sheet) active = sheets.FirstOrDefault();
        }

        private string NextName()
        {
            int n = sheets.Count + 1;
            while (Contains("Sheet" + n)) n++;
            return "Sheet" + n;
        }

        public IEnumerator<Worksheet> GetEnumerator() { return sheets.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>One worksheet, over an NPOI sheet.</summary>
    public class Worksheet
    {
        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
            Cells = new CellCollection(this);
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
            Range = new RangeProvider(this);
            ActiveView = new WorksheetView(this);
        }

        private Range selection;

        internal ISheet Sheet { get; private set; }
        public Workbook Workbook { get; private set; }
        public CellCollection Cells { get; private set; }
        public RowCollection Rows { get; private set; }
        public ColumnCollection Columns { get; private set; }
        public RangeProvider Range { get; private set; }
        public int Index { get { return Workbook.Book.GetSheetIndex(Sheet); } }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { Workbook.Book.SetSheetName(Index, value); }
        }

        public bool Visible
        {
            get { return !Workbook.Book.IsSheetHidden(Index); }
            set { Workbook.Book.SetSheetHidden(Index, value ? SheetState.Visible : SheetState.Hidden); }
        }

        public WorksheetView ActiveView { get; private set; }
        public SheetAutoFilter AutoFilter { get { return autoFilter ?? (autoFilter = new SheetAutoFilter(this)); } }

        /// <summary>The colours a view draws selected cells in.</summary>
        public Color SelectionFillColor { get; set; }
        public SelectionFont SelectionFont { get; } = new SelectionFont();

        /// <summary>The top left cell a view shows; a spreadsheet control scrolls there.</summary>
        public CellPosition ScrollPosition { get; private set; } = new CellPosition(0, 0);
        internal event EventHandler Scrolled;

        public void ScrollTo(int rowIndex, int columnIndex)
        {
            ScrollPosition = new CellPosition(columnIndex, rowIndex);
            Scrolled?.Invoke(this, EventArgs.Empty);
        }

        private SheetAutoFilter autoFilter;

        /// <summary>The selected cells; A1 until something else is selected.</summary>
        public Range Selection
        {
            get { return selection ?? (selection = Cells[0, 0]); }
            set { selection = value; }
        }

        /// <summary>Gives the range's cells the workbook's default format back.</summary>
        public void ClearFormats(Range range)
        {
            var style = Workbook.Book.GetCellStyleAt(0);
            foreach (var cell in range) { var npoiCell = cell.Find(); if (npoiCell != null) npoiCell.CellStyle = style; }
        }

        public Cell this[int rowIndex, int columnIndex] { get { return Cells[rowIndex, columnIndex]; } }
        public Range this[string reference] { get { return Range[reference]; } }

        /// <summary>The range from the first to the last cell that holds anything; A1 on an empty sheet.</summary>
        public Range GetUsedRange()
        {
            int top = int.MaxValue, bottom = -1, left = int.MaxValue, right = -1;
            for (int r = Sheet.FirstRowNum; r <= Sheet.LastRowNum; r++)
            {
                var row = Sheet.GetRow(r);
                if (row == null || row.LastCellNum <= 0) continue;
                foreach (var cell in row.Cells)
                {
                    // Cells that hold only formatting are skipped, so they never widen the range
                    // here. DevExpress counts formatted cells in the used range.
                    if (cell.CellType == CellType.Blank) continue;
                    top = Math.Min(top, r); bottom = Math.Max(bottom, r);
                    left = Math.Min(left, cell.ColumnIndex); right = Math.Max(right, cell.ColumnIndex);
                }
            }
            for (int m = 0; m < Sheet.NumMergedRegions; m++)
            {
                var region = Sheet.GetMergedRegion(m);
                top = Math.Min(top, region.FirstRow); bottom = Math.Max(bottom, region.LastRow);
                left = Math.Min(left, region.FirstColumn); right = Math.Max(right, region.LastColumn);
            }
            return bottom < 0 ? new Range(this, 0, 0, 0, 0) : new Range(this, top, left, bottom, right);
        }

        public Range UsedRange { get { return GetUsedRange(); } }


        public void DeleteRows(int rowIndex, int count) { Rows.Remove(rowIndex, count); }

        public override string ToString() { return Name; }
    }

    /// <summary>A cell's place on its sheet.</summary>
    public class CellPosition
    {
        public CellPosition(int columnIndex, int rowIndex) { ColumnIndex = columnIndex; RowIndex = rowIndex; }
        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }
    }

    public class SelectionFont { public Color Color { get; set; } }

    /// <summary>The sheet's filter over its used range: the first row holds the headings, and rows below whose
    /// cells do not show one of a filtered column's values are hidden.</summary>
    public class SheetAutoFilter
    {
        private readonly Worksheet sheet;
        private readonly Dictionary<int, AutoFilterColumn> columns = new Dictionary<int, AutoFilterColumn>();
        private bool enabled;

        internal SheetAutoFilter(Worksheet sheet) { this.sheet = sheet; }

        public Range Range { get; private set; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (value)
                {
                    Range = sheet.GetUsedRange();
                    sheet.Sheet.SetAutoFilter(new CellRangeAddress(Range.TopRowIndex, Range.BottomRowIndex, Range.LeftColumnIndex, Range.RightColumnIndex));
                }
                else
                {
                    columns.Clear();
                    ShowAll();
                    Range = null;
                }
            }
        }

        /// <summary>The filter of the n-th column of the filter range.</summary>
        public AutoFilterColumnCollection Columns { get { return new AutoFilterColumnCollection(this); } }

        internal AutoFilterColumn Column(int offset)
        {
            if (!columns.TryGetValue(offset, out var column)) columns[offset] = column = new AutoFilterColumn();
            return column;
        }

        /// <summary>Hides the rows of the range that fail a column's filter and shows the others.</summary>
        public void Apply()
        {
            if (!enabled || Range == null) return;
            for (int r = Range.TopRowIndex + 1; r <= Range.BottomRowIndex; r++)
            {
                bool show = columns.All(c => c.Value.Values.Count == 0 || c.Value.Values.Contains(sheet.Cells[r, Range.LeftColumnIndex + c.Key].DisplayText));
                sheet.Rows[r].Visible = show;
            }
        }

        private void ShowAll()
        {
            if (Range == null) return;
            for (int r = Range.TopRowIndex + 1; r <= Range.BottomRowIndex; r++) sheet.Rows[r].Visible = true;
        }
    }

    public class AutoFilterColumnCollection
    {
        private readonly SheetAutoFilter filter;
        internal AutoFilterColumnCollection(SheetAutoFilter filter) { this.filter = filter; }
        public AutoFilterColumn this[int index] { get { return filter.Column(index); } }
    }

    /// <summary>The values one column of a filter lets through; none means any.</summary>
    public class AutoFilterColumn
    {
        internal HashSet<string> Values { get; } = new HashSet<string>();
        public void Clear() { Values.Clear(); }
        public void AddValueFilterItem(string value) { Values.Add(value ?? string.Empty); }
    }

    /// <summary>What lies under a point of a worksheet view.</summary>
    public class SpreadsheetHitInfo
    {
        public Column Column { get; internal set; }
        public CellViewInfo ViewInfo { get; internal set; }
    }

    /// <summary>A cell as a view shows it: the cell, its column and its bounds in pixels.</summary>
    public class CellViewInfo
    {
        public Cell CellValue { get; internal set; }
        public int Index { get; internal set; }
        public Rectangle Bounds { get; internal set; }
    }

    /// <summary>Page margins of a worksheet, in inches.</summary>
    public class Margins
    {
        private readonly ISheet sheet;
        internal Margins(ISheet sheet) { this.sheet = sheet; }
        public float Left { get { return (float)sheet.GetMargin(MarginType.LeftMargin); } set { sheet.SetMargin(MarginType.LeftMargin, value); } }
        public float Right { get { return (float)sheet.GetMargin(MarginType.RightMargin); } set { sheet.SetMargin(MarginType.RightMargin, value); } }
        public float Top { get { return (float)sheet.GetMargin(MarginType.TopMargin); } set { sheet.SetMargin(MarginType.TopMargin, value); } }
        public float Bottom { get { return (float)sheet.GetMargin(MarginType.BottomMargin); } set { sheet.SetMargin(MarginType.BottomMargin, value); } }
        public float Header { get { return (float)sheet.GetMargin(MarginType.HeaderMargin); } set { sheet.SetMargin(MarginType.HeaderMargin, value); } }
        public float Footer { get { return (float)sheet.GetMargin(MarginType.FooterMargin); } set { sheet.SetMargin(MarginType.FooterMargin, value); } }
    }

    /// <summary>How a worksheet is laid out for print.</summary>
    public class WorksheetView
    {
        private readonly Worksheet worksheet;
        internal WorksheetView(Worksheet worksheet) { this.worksheet = worksheet; Margins = new Margins(worksheet.Sheet); }

        public Margins Margins { get; private set; }

        /// <summary>A length in twips as pixels (96 per inch, 15 twips a pixel).</summary>
        public int ConvertLogicalToPixels(int twips, DevExpress.Utils.Drawing.DpiScaleType scaleType) { return (int)Math.Round(twips / 15.0); }

        /// <summary>The cell under a point, counted in pixels (96 per inch) from the top left of the sheet.</summary>
        public SpreadsheetHitInfo GetHitInfo(Point point)
        {
            var info = new SpreadsheetHitInfo();
            if (point.X < 0 || point.Y < 0) return info;
            int top = 0, row = 0;
            while (true)
            {
                var r = worksheet.Rows[row];
                int height = r.Visible ? (int)Math.Round(r.Height * 96 / 72) : 0;
                if (point.Y < top + height) break;
                top += height; row++;
            }
            int left = 0, column = 0;
            while (true)
            {
                int width = worksheet.Sheet.IsColumnHidden(column) ? 0 : (int)Math.Round(worksheet.Sheet.GetColumnWidthInPixels(column));
                if (point.X < left + width) break;
                left += width; column++;
            }
            var cell = worksheet.Cells[row, column];
            info.ViewInfo = new CellViewInfo
            {
                CellValue = cell,
                Index = column,
                Bounds = new Rectangle(left, top, (int)Math.Round(worksheet.Sheet.GetColumnWidthInPixels(column)), (int)Math.Round(worksheet.Rows[row].Height * 96 / 72)),
            };
            return info;
        }

        /// <summary>The paper; A4 and letter map onto the sheet's print setup, other sizes keep it.</summary>
        public System.Drawing.Printing.PaperKind PaperKind
        {
            // Any paper size other than A4 reads as Letter, and the setter ignores every kind
            // except A4 and Letter. DevExpress keeps and reports the full range of paper kinds.
            get { return worksheet.Sheet.PrintSetup.PaperSize == 9 ? System.Drawing.Printing.PaperKind.A4 : System.Drawing.Printing.PaperKind.Letter; }
            set
            {
                if (value == System.Drawing.Printing.PaperKind.A4) worksheet.Sheet.PrintSetup.PaperSize = 9;
                else if (value == System.Drawing.Printing.PaperKind.Letter) worksheet.Sheet.PrintSetup.PaperSize = 1;
            }
        }
    }

    /// <summary>Cells of a worksheet by row and column index or A1 reference.</summary>
    public class CellCollection
    {
        private readonly Worksheet sheet;
        internal CellCollection(Worksheet sheet) { this.sheet = sheet; }

        public Cell this[int rowIndex, int columnIndex] { get { return new Cell(sheet, rowIndex, columnIndex); } }

        public Cell this[string reference]
        {
            get
            {
                var cellReference = new CellReference(reference);
                return new Cell(sheet, cellReference.Row, cellReference.Col);
            }
        }
    }

    /// <summary>Ranges of a worksheet by A1 reference or by bounds.</summary>
    public class RangeProvider
    {
        private readonly Worksheet sheet;
        internal RangeProvider(Worksheet sheet) { this.sheet = sheet; }

        public Range this[string reference]
        {
            get
            {
                string text = reference.Contains("!") ? reference.Substring(reference.LastIndexOf('!') + 1) : reference;
                var area = new AreaReference(text.Replace("$", string.Empty), sheet.Workbook.IsXls ? NPOI.SS.SpreadsheetVersion.EXCEL97 : NPOI.SS.SpreadsheetVersion.EXCEL2007);
                return new Range(sheet, area.FirstCell.Row, area.FirstCell.Col, area.LastCell.Row, area.LastCell.Col);
            }
        }

        /// <summary>The range from column left, row top to column right, row bottom.</summary>
        public Range FromLTRB(int leftColumnIndex, int topRowIndex, int rightColumnIndex, int bottomRowIndex)
        {
            return new Range(sheet, topRowIndex, leftColumnIndex, bottomRowIndex, rightColumnIndex);
        }
    }

    /// <summary>A rectangle of cells; the value, formula and format calls apply to each cell of it.</summary>
    public class Range : IEnumerable<Cell>
    {
        protected internal Range(Worksheet worksheet, int top, int left, int bottom, int right)
        {
            Worksheet = worksheet;
            TopRowIndex = Math.Min(top, bottom); BottomRowIndex = Math.Max(top, bottom);
            LeftColumnIndex = Math.Min(left, right); RightColumnIndex = Math.Max(left, right);
        }

        public Worksheet Worksheet { get; private set; }
        public int TopRowIndex { get; private set; }
        public int BottomRowIndex { get; private set; }
        public int LeftColumnIndex { get; private set; }
        public int RightColumnIndex { get; private set; }
        public int RowIndex { get { return TopRowIndex; } }
        public int ColumnIndex { get { return LeftColumnIndex; } }
        public int RowCount { get { return BottomRowIndex - TopRowIndex + 1; } }

        /// <summary>Height in points: the heights of the range's rows together.</summary>
        public double Height { get { double h = 0; for (int r = TopRowIndex; r <= BottomRowIndex; r++) h += Worksheet.Rows[r].Height; return h; } }

        /// <summary>Width in points: the widths of the range's columns together.</summary>
        public double Width { get { double w = 0; for (int c = LeftColumnIndex; c <= RightColumnIndex; c++) w += Worksheet.Columns[c].Width * 72 / 96; return w; } }
        public int ColumnCount { get { return RightColumnIndex - LeftColumnIndex + 1; } }
        public int EndColumnIndex { get { return RightColumnIndex; } }
        public Cell FirstCell { get { return new Cell(Worksheet, TopRowIndex, LeftColumnIndex); } }
        public Cell LastCell { get { return new Cell(Worksheet, BottomRowIndex, RightColumnIndex); } }

        /// <summary>The cell at a row and column counted from the range's top left cell.</summary>
        public Cell this[int rowOffset, int columnOffset] { get { return new Cell(Worksheet, TopRowIndex + rowOffset, LeftColumnIndex + columnOffset); } }

        /// <summary>The cell at a place counted row by row through the range.</summary>
        public Cell this[int index] { get { return this[index / ColumnCount, index % ColumnCount]; } }

        public virtual CellValue Value
        {
            get { return FirstCell.Value; }
            set { foreach (var cell in this) cell.Value = value; }
        }

        public virtual string Formula
        {
            get { return FirstCell.Formula; }
            set { foreach (var cell in this) cell.Formula = value; }
        }

        public void SetValue(object value) { Value = CellValue.FromObject(value); }

        /// <summary>The cells of the range that hold a formula.</summary>
        public IEnumerable<Cell> FormulaArray { get { return this.Where(c => c.Find()?.CellType == CellType.Formula); } }

        /// <summary>The cells of this range that also lie in another, without hidden rows and columns when asked.</summary>
        public IEnumerable<Cell> EnumerateCells(Range within, bool visibleOnly)
        {
            var part = GetIntersection(within);
            if (part == null) yield break;
            foreach (var cell in part)
            {
                if (visibleOnly && (!Worksheet.Rows[cell.RowIndex].Visible || Worksheet.Sheet.IsColumnHidden(cell.ColumnIndex))) continue;
                yield return cell;
            }
        }

        public string NumberFormat
        {
            get { return FirstCell.NpoiStyle?.GetDataFormatString() ?? "General"; }
            set
            {
                short format = Worksheet.Workbook.Book.CreateDataFormat().GetFormat(value);
                ChangeStyle("nf:" + value, s => s.DataFormat = format);
            }
        }

        public Color FillColor
        {
            get { var style = FirstCell.NpoiStyle; return style == null ? Color.Empty : Worksheet.Workbook.GetFillColor(style); }
            set { ChangeStyle("fill:" + value.ToArgb(), s => Worksheet.Workbook.SetFillColor(s, value)); }
        }

        public Fill Fill { get { return new Fill(this); } }
        public SpreadsheetFont Font { get { return new SpreadsheetFont(this); } }
        public Alignment Alignment { get { return new Alignment(this); } }
        public Borders Borders { get { return new Borders(this); } }

        public bool IsMerged
        {
            get { return MergedRegionIndex(TopRowIndex, LeftColumnIndex) >= 0; }
        }

        /// <summary>Joins the range's cells into one merged cell, dropping the merged areas it overlaps.</summary>
        public void Merge()
        {
            UnMerge();
            if (RowCount > 1 || ColumnCount > 1)
                Worksheet.Sheet.AddMergedRegion(new CellRangeAddress(TopRowIndex, BottomRowIndex, LeftColumnIndex, RightColumnIndex));
        }

        public void UnMerge()
        {
            var sheet = Worksheet.Sheet;
            for (int m = sheet.NumMergedRegions - 1; m >= 0; m--)
            {
                var region = sheet.GetMergedRegion(m);
                if (region.FirstRow <= BottomRowIndex && region.LastRow >= TopRowIndex && region.FirstColumn <= RightColumnIndex && region.LastColumn >= LeftColumnIndex)
                    sheet.RemoveMergedRegion(m);
            }
        }

        /// <summary>The merged area that holds this range's top left cell, or the range itself.</summary>
        public Range GetMergedRange()
        {
            int m = MergedRegionIndex(TopRowIndex, LeftColumnIndex);
            if (m < 0) return this;
            var region = Worksheet.Sheet.GetMergedRegion(m);
            return new Range(Worksheet, region.FirstRow, region.FirstColumn, region.LastRow, region.LastColumn);
        }

        private int MergedRegionIndex(int row, int column)
        {
            var sheet = Worksheet.Sheet;
            for (int m = 0; m < sheet.NumMergedRegions; m++)
                if (sheet.GetMergedRegion(m).IsInRange(row, column)) return m;
            return -1;
        }

        public Range GetIntersection(Range other)
        {
            if (other == null || other.Worksheet != Worksheet) return null;
            int top = Math.Max(TopRowIndex, other.TopRowIndex), bottom = Math.Min(BottomRowIndex, other.BottomRowIndex);
            int left = Math.Max(LeftColumnIndex, other.LeftColumnIndex), right = Math.Min(RightColumnIndex, other.RightColumnIndex);
            return top > bottom || left > right ? null : new Range(Worksheet, top, left, bottom, right);
        }


        public Range Offset(int rowOffset, int columnOffset)
        {
            return new Range(Worksheet, TopRowIndex + rowOffset, LeftColumnIndex + columnOffset, BottomRowIndex + rowOffset, RightColumnIndex + columnOffset);
        }

        public string GetReferenceA1()
        {
            string first = new CellReference(TopRowIndex, LeftColumnIndex).FormatAsString();
            return RowCount == 1 && ColumnCount == 1 ? first : first + ":" + new CellReference(BottomRowIndex, RightColumnIndex).FormatAsString();
        }


        public void Clear()
        {
            UnMerge();
            foreach (var cell in this)
            {
                var npoiCell = cell.Find();
                if (npoiCell != null) npoiCell.Row.RemoveCell(npoiCell);
            }
        }

        /// <summary>Makes a derived style for every cell of the range.</summary>
        internal void ChangeStyle(string change, Action<ICellStyle> apply)
        {
            var workbook = Worksheet.Workbook;
            foreach (var cell in this)
            {
                var npoiCell = cell.GetOrCreate();
                npoiCell.CellStyle = workbook.DeriveStyle(npoiCell.CellStyle, change, apply);
            }
        }

        public IEnumerator<Cell> GetEnumerator()
        {
            for (int r = TopRowIndex; r <= BottomRowIndex; r++)
                for (int c = LeftColumnIndex; c <= RightColumnIndex; c++)
                    yield return new Cell(Worksheet, r, c);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { return GetReferenceA1(); }
    }

    /// <summary>The rectangle from one cell to another, given as top row, left column, bottom row, right column.</summary>
    public class CellRange : Range
    {
        public CellRange(Worksheet worksheet, int topRowIndex, int leftColumnIndex, int bottomRowIndex, int rightColumnIndex)
            : base(worksheet, topRowIndex, leftColumnIndex, bottomRowIndex, rightColumnIndex) { }
    }

    /// <summary>One cell, over the NPOI cell at its place (made when first written).</summary>
    public class Cell : Range
    {
        internal Cell(Worksheet worksheet, int rowIndex, int columnIndex) : base(worksheet, rowIndex, columnIndex, rowIndex, columnIndex) { }

        internal ICell Find() { return Worksheet.Sheet.GetRow(RowIndex)?.GetCell(ColumnIndex); }

        internal ICell GetOrCreate()
        {
            var row = Worksheet.Sheet.GetRow(RowIndex) ?? Worksheet.Sheet.CreateRow(RowIndex);
            return row.GetCell(ColumnIndex) ?? row.CreateCell(ColumnIndex);
        }

        internal ICellStyle NpoiStyle { get { return Find()?.CellStyle; } }

        /// <summary>The merged area the cell belongs to, or null.</summary>
        public Range Merged { get { return IsMerged ? GetMergedRange() : null; } }

        public override CellValue Value
        {
            get
            {
                var cell = Find();
                if (cell == null) return CellValue.Empty;
                var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                if (cell.CellType == CellType.Formula)
                {
                    try
                    {
                        var evaluated = Worksheet.Workbook.Book.GetCreationHelper().CreateFormulaEvaluator().Evaluate(cell);
                        if (evaluated == null) return CellValue.Empty;
                        switch (evaluated.CellType)
                        {
                            case CellType.Numeric: return evaluated.NumberValue;
                            case CellType.String: return evaluated.StringValue;
                            case CellType.Boolean: return evaluated.BooleanValue;
                            case CellType.Error: return CellValue.FromError(FormulaError.ForInt(evaluated.ErrorValue).String);
                            default: return CellValue.Empty;
                        }
                    }
                    catch (Exception) { }
                }
                switch (type)
                {
                    case CellType.Numeric:
                        return DateUtil.IsCellDateFormatted(cell) ? (CellValue)cell.DateCellValue.GetValueOrDefault() : cell.NumericCellValue;
                    case CellType.String: return string.IsNullOrEmpty(cell.StringCellValue) ? CellValue.Empty : cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    case CellType.Error: return CellValue.FromError(FormulaError.ForInt(cell.ErrorCellValue).String);
                    default: return CellValue.Empty;
                }
            }
            set
            {
                Worksheet.Workbook.History.IsDirty = true;
                value = value ?? CellValue.Empty;
                if (value.IsEmpty)
                {
                    var existing = Find();
                    if (existing != null) existing.SetBlank();
                    return;
                }
                var cell = GetOrCreate();
                switch (value.Type)
                {
                    case CellValueType.Numeric: cell.SetCellValue(value.NumericValue); break;
                    case CellValueType.Boolean: cell.SetCellValue(value.BooleanValue); break;
                    case CellValueType.DateTime:
                        cell.SetCellValue(value.DateTimeValue);
                        if (!DateUtil.IsCellDateFormatted(cell)) NumberFormat = "yyyy-mm-dd";
                        break;
                    default: cell.SetCellValue(value.TextValue); break;
                }
            }
        }

        /// <summary>The formula with its leading '=', or empty when the cell holds none.</summary>
        public override string Formula
        {
            get { var cell = Find(); return cell != null && cell.CellType == CellType.Formula ? "=" + cell.CellFormula : string.Empty; }
            set
            {
                if (string.IsNullOrEmpty(value)) { Value = CellValue.Empty; return; }
                if (!value.StartsWith("=")) { Value = value; return; }
                GetOrCreate().SetCellFormula(value.Substring(1));
                Worksheet.Workbook.History.IsDirty = true;
            }
        }


        /// <summary>The value as the sheet shows it, in the cell's number format.</summary>
        public string DisplayText
        {
            get
            {
                var cell = Find();
                if (cell == null) return string.Empty;
                try { return new DataFormatter(CultureInfo.CurrentCulture).FormatCellValue(cell, Worksheet.Workbook.Book.GetCreationHelper().CreateFormulaEvaluator()); }
                catch (Exception) { return Value.ToString(); }
            }
        }
    }

    /// <summary>One row of a worksheet.</summary>
    public class Row : Range
    {
        internal Row(Worksheet worksheet, int index) : base(worksheet, index, 0, index, worksheet.Workbook.IsXls ? 255 : 16383) { Index = index; }

        public int Index { get; private set; }
        public Cell this[int columnIndex] { get { return new Cell(Worksheet, Index, columnIndex); } }

        /// <summary>The row's cells from column A to the last one that exists.</summary>
        public IEnumerable<Cell> Items
        {
            get
            {
                var row = NpoiRow(false);
                int last = row == null ? 0 : row.LastCellNum;
                for (int c = 0; c < last; c++) yield return this[c];
            }
        }

        private IRow NpoiRow(bool create)
        {
            var row = Worksheet.Sheet.GetRow(Index);
            return row ?? (create ? Worksheet.Sheet.CreateRow(Index) : null);
        }

        /// <summary>Height in points.</summary>
        public new double Height
        {
            get { return NpoiRow(false)?.HeightInPoints ?? Worksheet.Sheet.DefaultRowHeightInPoints; }
            set { NpoiRow(true).HeightInPoints = (float)value; }
        }

        public int HeightInTwips
        {
            get { return (int)Math.Round(Height * 20); }
            set { Height = value / 20.0; }
        }

        public bool Visible
        {
            get { return !(NpoiRow(false)?.ZeroHeight ?? false); }
            set { NpoiRow(true).ZeroHeight = !value; }
        }

        /// <summary>The row's place among the visible rows of the sheet, or -1 when it is hidden.</summary>
        public int VisibleIndex
        {
            get
            {
                if (!Visible) return -1;
                int hidden = 0;
                for (int r = 0; r < Index; r++) if (Worksheet.Sheet.GetRow(r)?.ZeroHeight ?? false) hidden++;
                return Index - hidden;
            }
        }
    }

    /// <summary>One column of a worksheet.</summary>
    public class Column : Range
    {
        internal Column(Worksheet worksheet, int index) : base(worksheet, 0, index, worksheet.Workbook.IsXls ? 65535 : 1048575, index) { Index = index; }

        public int Index { get; private set; }
        public Cell this[int rowIndex] { get { return new Cell(Worksheet, rowIndex, Index); } }

        /// <summary>Width in characters of the default font.</summary>
        public double WidthInCharacters
        {
            get { return Worksheet.Sheet.GetColumnWidth(Index) / 256.0; }
            set { Worksheet.Sheet.SetColumnWidth(Index, (int)Math.Round(Math.Max(0, value) * 256)); }
        }

        /// <summary>Width in pixels at 96 dpi.</summary>
        public new double Width
        {
            get { return Worksheet.Sheet.GetColumnWidthInPixels(Index); }
            set { WidthInCharacters = value / 7.0; }
        }

        public bool Visible
        {
            get { return !Worksheet.Sheet.IsColumnHidden(Index); }
            set { Worksheet.Sheet.SetColumnHidden(Index, !value); }
        }
    }

    /// <summary>The rows of a worksheet.</summary>
    public class RowCollection
    {
        private readonly Worksheet sheet;
        internal RowCollection(Worksheet sheet) { this.sheet = sheet; }

        public Row this[int index] { get { return new Row(sheet, index); } }

        /// <summary>The index of the last row that holds a cell, or -1.</summary>
        public int LastUsedIndex { get { var used = sheet.GetUsedRange(); return used.FirstCell.Find() == null && used.RowCount == 1 && used.ColumnCount == 1 ? -1 : used.BottomRowIndex; } }

        /// <summary>Moves the rows from index down by count, leaving empty rows.</summary>
        public void Insert(int index, int count = 1)
        {
            var npoi = sheet.Sheet;
            if (count <= 0) return;
            if (index <= npoi.LastRowNum) npoi.ShiftRows(index, npoi.LastRowNum, count, true, false);
        }

        /// <summary>Removes count rows from index; the rows below move up.</summary>
        public void Remove(int index, int count = 1)
        {
            var npoi = sheet.Sheet;
            if (count <= 0) return;
            for (int r = index; r < index + count; r++)
            {
                var row = npoi.GetRow(r);
                if (row != null) npoi.RemoveRow(row);
            }
            for (int m = npoi.NumMergedRegions - 1; m >= 0; m--)
            {
                var region = npoi.GetMergedRegion(m);
                if (region.FirstRow >= index && region.LastRow < index + count) npoi.RemoveMergedRegion(m);
            }
            if (index + count <= npoi.LastRowNum) npoi.ShiftRows(index + count, npoi.LastRowNum, -count, true, false);
        }
    }

    /// <summary>The columns of a worksheet.</summary>
    public class ColumnCollection
    {
        private readonly Worksheet sheet;
        internal ColumnCollection(Worksheet sheet) { this.sheet = sheet; }

        public Column this[int index] { get { return new Column(sheet, index); } }
        public Column this[string heading] { get { return new Column(sheet, CellReference.ConvertColStringToIndex(heading)); } }

        /// <summary>The index of the last column that holds a cell, or -1.</summary>
        public int LastUsedIndex { get { var used = sheet.GetUsedRange(); return used.FirstCell.Find() == null && used.RowCount == 1 && used.ColumnCount == 1 ? -1 : used.RightColumnIndex; } }
    }

    /// <summary>The fill of a range's cells.</summary>
    public class Fill
    {
        private readonly Range range;
        internal Fill(Range range) { this.range = range; }
        public Color BackgroundColor { get { return range.FillColor; } set { range.FillColor = value; } }
    }

    /// <summary>The font of a range's cells.</summary>
    public class SpreadsheetFont
    {
        private readonly Range range;
        internal SpreadsheetFont(Range range) { this.range = range; }

        private IFont Current
        {
            get { var style = range.FirstCell.NpoiStyle; var book = range.Worksheet.Workbook.Book; return book.GetFontAt(style == null ? (short)0 : style.FontIndex); }
        }

        private void Change(string change, Action<IFont> apply)
        {
            var workbook = range.Worksheet.Workbook;
            foreach (var cell in range)
            {
                var npoiCell = cell.GetOrCreate();
                var font = workbook.DeriveFont(workbook.Book.GetFontAt(npoiCell.CellStyle.FontIndex), apply);
                npoiCell.CellStyle = workbook.DeriveStyle(npoiCell.CellStyle, change + "|" + font.Index, s => s.SetFont(font));
            }
        }

        public bool Bold { get { return Current.IsBold; } set { Change("b" + value, f => f.IsBold = value); } }
        public bool Italic { get { return Current.IsItalic; } set { Change("i" + value, f => f.IsItalic = value); } }
        public double Size { get { return Current.FontHeightInPoints; } set { Change("s" + value, f => f.FontHeightInPoints = value); } }
        public string Name { get { return Current.FontName; } set { Change("n" + value, f => f.FontName = value); } }

        public Color Color
        {
            get { return range.Worksheet.Workbook.GetFontColor(Current); }
            set { var workbook = range.Worksheet.Workbook; Change("c" + value.ToArgb(), f => workbook.SetFontColor(f, value)); }
        }
    }

    /// <summary>The alignment of a range's cells.</summary>
    public class Alignment
    {
        private readonly Range range;
        internal Alignment(Range range) { this.range = range; }

        private ICellStyle Current { get { return range.FirstCell.NpoiStyle ?? range.Worksheet.Workbook.Book.GetCellStyleAt(0); } }

        public SpreadsheetHorizontalAlignment Horizontal
        {
            get { return (SpreadsheetHorizontalAlignment)(int)Current.Alignment; }
            set { range.ChangeStyle("h" + value, s => s.Alignment = (HorizontalAlignment)(int)value); }
        }

        public SpreadsheetVerticalAlignment Vertical
        {
            get { return (SpreadsheetVerticalAlignment)(int)Current.VerticalAlignment; }
            set { range.ChangeStyle("v" + value, s => s.VerticalAlignment = (VerticalAlignment)(int)value); }
        }

        public bool WrapText { get { return Current.WrapText; } set { range.ChangeStyle("w" + value, s => s.WrapText = value); } }
        public int Indent { get { return Current.Indention; } set { range.ChangeStyle("in" + value, s => s.Indention = (short)value); } }
    }

    /// <summary>The borders of a range's cells.</summary>
    public class Borders
    {
        private readonly Range range;
        internal Borders(Range range) { this.range = range; }

        /// <summary>
        /// Only the top and bottom sides are offered here, while DevExpress borders also give the
        /// left, right and inside sides.
        /// </summary>
        public Border TopBorder { get { return new Border(range, 0); } }
        public Border BottomBorder { get { return new Border(range, 1); } }
    }

    /// <summary>One side's border of a range's cells.</summary>
    public class Border
    {
        private readonly Range range;
        private readonly int side;
        internal Border(Range range, int side) { this.range = range; this.side = side; }

        private ICellStyle Current { get { return range.FirstCell.NpoiStyle ?? range.Worksheet.Workbook.Book.GetCellStyleAt(0); } }

        public BorderLineStyle LineStyle
        {
            get
            {
                var s = Current;
                var npoi = side == 0 ? s.BorderTop : side == 1 ? s.BorderBottom : side == 2 ? s.BorderLeft : s.BorderRight;
                return (BorderLineStyle)Enum.Parse(typeof(BorderLineStyle), npoi == BorderStyle.None ? "None" : npoi.ToString(), true);
            }
            set
            {
                var npoi = (BorderStyle)Enum.Parse(typeof(BorderStyle), value.ToString(), true);
                range.ChangeStyle("bs" + side + value, s =>
                {
                    if (side == 0) s.BorderTop = npoi; else if (side == 1) s.BorderBottom = npoi; else if (side == 2) s.BorderLeft = npoi; else s.BorderRight = npoi;
                });
            }
        }

        public Color Color
        {
            // This always reads Black whatever colour was set, whereas DevExpress returns the
            // border's actual colour.
            get { return Color.Black; }
            set
            {
                short index = range.Worksheet.Workbook.ColorIndex(value);
                range.ChangeStyle("bc" + side + value.ToArgb(), s =>
                {
                    if (side == 0) s.TopBorderColor = index; else if (side == 1) s.BottomBorderColor = index; else if (side == 2) s.LeftBorderColor = index; else s.RightBorderColor = index;
                });
            }
        }
    }

    /// <summary>A name defined in a workbook.</summary>
    public class DefinedName
    {
        public DefinedName(string name) { Name = name; }
        public string Name { get; private set; }
    }
}
