// Stands in for the DevExpress library (DevExpress.XtraSpreadsheet): the called members only, written from the
// program's callers. The spreadsheet control shows the active worksheet of its workbook in a WinForms
// DataGridView (virtual mode), writes edits back to the cells and raises the events the program handles.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet
{
    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }
    public enum CopySource { AllCells, VisibleCellsOnly }

    public class SpreadsheetCopyPasteOptions
    {
        public DocumentCapability CopyFormatting { get; set; }
        public CopySource CopySource { get; set; }
        public DocumentCapability CopyUsingOfficeClipboardFormat { get; set; }
    }

    public class SpreadsheetBehaviorOptions { public SpreadsheetCopyPasteOptions CopyPasteOptions { get; } = new SpreadsheetCopyPasteOptions(); }
    public class SpreadsheetViewOptions { public bool ShowWorksheetTabs { get; set; } = true; }

    /// <summary>
    /// Nothing in this stub reads these options, so the copy-paste settings and ShowWorksheetTabs
    /// change nothing on screen and the DataGridView never shows sheet tabs. DevExpress applies
    /// them to its own view.
    /// </summary>
    public class SpreadsheetControlOptions
    {
        public SpreadsheetBehaviorOptions Behavior { get; } = new SpreadsheetBehaviorOptions();
        public SpreadsheetViewOptions View { get; } = new SpreadsheetViewOptions();
    }

    /// <summary>
    /// Disabled is only stored here; the grid is never painted with it.
    /// </summary>
    public class SpreadsheetAppearance { public AppearanceObject Disabled { get; } = new AppearanceObject(); }

    public class SpreadsheetCellEventArgs : EventArgs
    {
        public SpreadsheetCellEventArgs(Cell cell, CellValue oldValue) { Cell = cell; OldValue = oldValue; }
        public Cell Cell { get; private set; }
        public Worksheet Worksheet { get { return Cell.Worksheet; } }
        public int RowIndex { get { return Cell.RowIndex; } }
        public int ColumnIndex { get { return Cell.ColumnIndex; } }
        public CellValue Value { get { return Cell.Value; } }
        public CellValue OldValue { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, SpreadsheetCellEventArgs e);

    public class SpreadsheetCellCancelEventArgs : CancelEventArgs
    {
        public SpreadsheetCellCancelEventArgs(Cell cell) { Cell = cell; CellPosition = new CellPosition(cell.ColumnIndex, cell.RowIndex); }
        public Cell Cell { get; private set; }
        public CellPosition CellPosition { get; private set; }
    }

    public delegate void SpreadsheetCellCancelEventHandler(object sender, SpreadsheetCellCancelEventArgs e);

    /// <summary>The context menu about to show; setting Menu to null shows none.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point, DevExpress.XtraBars.PopupMenu menu) { Point = point; Menu = menu; }
        public Point Point { get; private set; }
        public DevExpress.XtraBars.PopupMenu Menu { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>Shows and edits the active worksheet of a workbook.</summary>
    public class SpreadsheetControl : UserControl, ISupportInitialize
    {
        private const int MinimumRows = 100, MinimumColumns = 26;
        private readonly DataGridView grid;
        private Workbook document;
        private bool syncing;
        private Worksheet shownSheet;

        public SpreadsheetControl()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
            };
            grid.CellValueNeeded += (s, e) => { var sheet = ActiveWorksheet; if (sheet != null) e.Value = sheet.Cells[e.RowIndex, e.ColumnIndex].DisplayText; };
            grid.CellBeginEdit += (s, e) =>
            {
                var sheet = ActiveWorksheet;
                if (sheet == null) return;
                var args = new SpreadsheetCellCancelEventArgs(sheet.Cells[e.RowIndex, e.ColumnIndex]);
                CellBeginEdit?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            grid.CellValuePushed += (s, e) => SetCellFromText(e.RowIndex, e.ColumnIndex, Convert.ToString(e.Value, CultureInfo.CurrentCulture));
            grid.SelectionChanged += (s, e) => SyncSelection();
            grid.MouseClick += (s, e) => OnMouseClick(e);
            grid.KeyDown += (s, e) => OnKeyDown(e);
            grid.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right) return;
                // The menu passed to handlers is empty, and nothing shows it afterwards, whatever
                // a handler leaves in Menu. The DevExpress control shows its filled context menu
                // unless a handler sets Menu to null.
                var args = new PopupMenuShowingEventArgs(e.Location, new DevExpress.XtraBars.PopupMenu());
                PopupMenuShowing?.Invoke(this, args);
            };
            Controls.Add(grid);
            Options = new SpreadsheetControlOptions();
            Appearance = new SpreadsheetAppearance();
            SetDocument(new Workbook());
        }

        public SpreadsheetControlOptions Options { get; private set; }
        public new SpreadsheetAppearance Appearance { get; private set; }
        public IWorkbook Document { get { return document; } }
        public Worksheet ActiveWorksheet { get { return document.Worksheets.ActiveWorksheet; } }
        public Range Selection { get { return ActiveWorksheet?.Selection; } set { if (ActiveWorksheet != null) ActiveWorksheet.Selection = value; } }

        public event CellValueChangedEventHandler CellValueChanged;
        public event SpreadsheetCellCancelEventHandler CellBeginEdit;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        private void SetDocument(Workbook workbook)
        {
            document = workbook;
            RefreshGrid();
        }

        public bool LoadDocument(string fileName) { return LoadDocument(fileName, DocumentFormat.Undefined); }

        public bool LoadDocument(string fileName, DocumentFormat format)
        {
            bool loaded = document.LoadDocument(fileName, format);
            RefreshGrid();
            return loaded;
        }

        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            bool loaded = document.LoadDocument(stream, format);
            RefreshGrid();
            return loaded;
        }

        public void SaveDocument(string fileName) { document.SaveDocument(fileName); }
        public void SaveDocument(string fileName, DocumentFormat format) { document.SaveDocument(fileName, format); }
        public void SaveDocument(Stream stream, DocumentFormat format) { document.SaveDocument(stream, format); }

        public void BeginUpdate() { grid.SuspendLayout(); }
        public void EndUpdate() { grid.ResumeLayout(); RefreshGrid(); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Sizes the grid to the used part of the active sheet and draws it again.</summary>
        public void RefreshGrid()
        {
            var sheet = ActiveWorksheet;
            syncing = true;
            try
            {
                grid.ColumnCount = 0;
                if (sheet == null) return;
                var used = sheet.GetUsedRange();
                int columns = Math.Max(used.RightColumnIndex + 2, MinimumColumns);
                for (int c = 0; c < columns; c++)
                {
                    grid.Columns.Add(NPOI.SS.Util.CellReference.ConvertNumToColString(c), NPOI.SS.Util.CellReference.ConvertNumToColString(c));
                    grid.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                grid.RowCount = Math.Max(used.BottomRowIndex + 2, MinimumRows);
                for (int r = used.TopRowIndex; r <= used.BottomRowIndex; r++)
                    if (!sheet.Rows[r].Visible) grid.Rows[r].Visible = false;
                if (!sheet.SelectionFillColor.IsEmpty) grid.DefaultCellStyle.SelectionBackColor = sheet.SelectionFillColor;
                if (!sheet.SelectionFont.Color.IsEmpty) grid.DefaultCellStyle.SelectionForeColor = sheet.SelectionFont.Color;
                if (shownSheet != sheet)
                {
                    if (shownSheet != null) shownSheet.Scrolled -= OnSheetScrolled;
                    sheet.Scrolled += OnSheetScrolled;
                    shownSheet = sheet;
                }
            }
            finally { syncing = false; }
            grid.Invalidate();
        }

        private void OnSheetScrolled(object sender, EventArgs e)
        {
            var position = ((Worksheet)sender).ScrollPosition;
            if (position.RowIndex < grid.RowCount) grid.FirstDisplayedScrollingRowIndex = position.RowIndex;
            if (position.ColumnIndex < grid.ColumnCount) grid.FirstDisplayedScrollingColumnIndex = position.ColumnIndex;
        }

        /// <summary>Writes typed text into a cell: a number stays a number, '=' starts a formula.</summary>
        private void SetCellFromText(int row, int column, string text)
        {
            var sheet = ActiveWorksheet;
            if (sheet == null) return;
            var cell = sheet.Cells[row, column];
            var old = cell.Value;
            if (string.IsNullOrEmpty(text)) cell.Value = CellValue.Empty;
            else if (text.StartsWith("=")) cell.Formula = text;
            else if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double number)) cell.Value = number;
            else cell.Value = text;
            if (!document.IsChangedEventSuspended) CellValueChanged?.Invoke(this, new SpreadsheetCellEventArgs(cell, old));
        }

        private void SyncSelection()
        {
            var sheet = ActiveWorksheet;
            if (syncing || sheet == null || grid.SelectedCells.Count == 0) return;
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            sheet.Selection = sheet.Range.FromLTRB(cells.Min(c => c.ColumnIndex), cells.Min(c => c.RowIndex), cells.Max(c => c.ColumnIndex), cells.Max(c => c.RowIndex));
        }
    }
}
