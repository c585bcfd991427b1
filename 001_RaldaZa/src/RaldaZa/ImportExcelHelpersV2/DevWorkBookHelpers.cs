/*
 * This file offers two separate ways to use a spreadsheet. Built with a FrmExcelView, LoadExcel
 * loads a file into the form's spreadsheet control and moves every sheet's contents one column to
 * the right, leaving column 0 empty; it then records the sheet names and the first sheet on the
 * form. Built without a form, LoadFile creates a private Workbook, GetSheet and GetSheetNames
 * query it, and Dispose releases it. LoadFile disposes any earlier workbook first, so at most one
 * is held at a time.
 */
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.ImportExcelHelpersV2
{
    internal class DevWorkBookHelpers : IDisposable
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IWorkbook workbook;

        /// <summary>
        /// LoadFile sets this property and Dispose clears it; GetSheet and GetSheetNames treat null
        /// as nothing loaded.
        /// </summary>
        private IWorkbook Workbook { get; set; }

        public DevWorkBookHelpers()
        {
        }

        /// <summary>
        /// _form stays null with the parameterless constructor, and LoadExcel reads it without a
        /// check.
        /// </summary>
        private readonly FrmExcelView _form;

        public DevWorkBookHelpers(FrmExcelView form)
        {
            _form = form;
        }

        /// <summary>
        /// 把 Excel 文件载入窗口的表格:每个表前插入行标识列(第 0 列,数据、列宽、合并区域右移一列),
        /// 窗口记下各表名,当前表为第一个表
        /// </summary>
        public void LoadExcel(string filePath, bool skipConfirm)
        {
            // An empty path or a missing file returns silently and leaves the form untouched.
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath)) return;
            var control = _form.spreadsheetControl1;
            control.LoadDocument(filePath);
            foreach (var sheet in control.Document.Worksheets)
            {
                var used = sheet.GetUsedRange();
                var merged = new List<Range>();
                foreach (var cell in used)
                {
                    // Every cell inside a merged area reports IsMerged, so areas are kept once
                    // each, keyed by their top-left corner; a 2x3 merge at B2 adds one entry, not
                    // six.
                    if (cell.IsMerged && !merged.Any(m => m.TopRowIndex == cell.GetMergedRange().TopRowIndex && m.LeftColumnIndex == cell.GetMergedRange().LeftColumnIndex))
                    {
                        merged.Add(cell.GetMergedRange());
                    }
                }
                // The merges are removed so cells can be moved one by one, and they are rebuilt
                // after the move.
                used.UnMerge();
                // Columns are copied from right to left so each one is read before it is
                // overwritten; going left to right would copy column 0 across the whole row. The
                // loop starts at 0, so columns left of the used range move as well.
                for (int c = used.RightColumnIndex; c >= 0; c--)
                {
                    sheet.Columns[c + 1].Width = sheet.Columns[c].Width;
                }
                for (int r = used.TopRowIndex; r <= used.BottomRowIndex; r++)
                {
                    // Only rows inside the used range are moved; for example, A="x", B="y" becomes
                    // A="", B="x", C="y".
                    for (int c = used.RightColumnIndex; c >= 0; c--)
                    {
                        sheet[r, c + 1].Value = sheet[r, c].Value;
                    }
                    sheet[r, 0].Value = string.Empty;
                }
                foreach (var range in merged)
                {
                    // FromLTRB takes left, top, right and bottom, so columns move by one and rows
                    // stay; a merge B2:D3 becomes C2:E3.
                    sheet.Range.FromLTRB(range.LeftColumnIndex + 1, range.TopRowIndex, range.RightColumnIndex + 1, range.BottomRowIndex).Merge();
                }
            }
            _form.SheetNames = control.Document.Worksheets.Select(q => q.Name).ToList();
            // When the workbook has no worksheets, ActiveSheet and SheetName become null.
            _form.ActiveSheet = control.Document.Worksheets.Count > 0 ? control.Document.Worksheets[0] : null;
            _form.SheetName = _form.ActiveSheet == null ? null : _form.ActiveSheet.Name;
            // RefreshGrid redraws the control so it shows the moved cells.
            control.RefreshGrid();
        }

        /// <summary>
        /// 按名称取工作表,没有时返回 null
        /// </summary>
        public Worksheet GetSheet(string name)
        {
            if (Workbook == null) return null;
            // Names are compared with exact, case-sensitive equality, and the first match wins.
            return Workbook.Worksheets.FirstOrDefault(q => q.Name == name);
        }

        /// <summary>
        /// 载入 Excel 文件(xls/xlsx),之前载入的工作簿被释放
        /// </summary>
        public bool LoadFile(string filename)
        {
            // The new Workbook stays assigned whatever LoadDocument returns, so callers must check
            // the returned bool.
            Dispose();
            Workbook = new Workbook();
            return Workbook.LoadDocument(filename);
        }

        public IEnumerable<string> GetSheetNames()
        {
            // Before anything is loaded, this returns an empty list rather than null.
            if (Workbook == null) return new List<string>();
            return Workbook.Worksheets.Select(q => q.Name).ToList();
        }

        public void SetRowValidations(Worksheet scSheet, object excelFaConfig, string checkFlag, bool showTitle = true, bool isBanIdent = false)
        {
        }

        public void SetHeadValidations(Worksheet scSheet, List<MatchModel> macthMatchModels, bool ConsiderRowIdent = false)
        {
        }

        public void SetColumnStyle(Column column, int columnWidth)
        {
        }

        public void SetColumnStyle(Worksheet worksheet, string range, string value, int columnWidth, bool showTitle = true)
        {
        }

        public void SetColumnHeadStyle(Worksheet worksheet, string range, string value)
        {
        }

        public int GetColumnHiddenIndex(Worksheet sheet, Action<int> waitAction)
        {
            return default(int);
        }

        public int GetSameRowExistXhFbryqGznr(Worksheet sheet, Action<int> waitAction)
        {
            return default(int);
        }

        public void Dispose()
        {
            // A second Dispose call finds null and does nothing, and LoadFile can follow safely.
            if (Workbook != null)
            {
                Workbook.Dispose();
                Workbook = null;
            }
        }
    }

    public class RowExistXhFbryqGznr
    {
        public bool ExistXhFbryqGznr { get { return default(bool); } }
        public int XhColumn;
        public int BMColumn;
        public int MCColumn;
        public int GznrColumn;
    }
}
