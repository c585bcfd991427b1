/*
 * Serves two separate setups chosen by constructor. Built from a project helper, it computes cache
 * file paths and can load a workbook file with NPOI and hand it back as an in-memory stream. Built
 * from a spreadsheet control, it registers that control with a shared singleton grid. Refresh then
 * writes an index table into the active sheet and records, for each amount cell, an item keyed by
 * row and column. GetValue looks cells up in that map, so it finds nothing until Refresh has run,
 * and again after BuildAdorners clears the map.
 */
using NPOI.SS.Formula;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;

namespace QdAnalyze
{
    public class WorkbookHelper
    {
        private IWorkbook Workbook
        {
            get;
            set;
        }

        private ZbProjectHelper _ZbPrjHelper
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by the project-helper constructor; with the spreadsheet constructor it stays
        /// null.
        /// </summary>
        private string _CacheFile;

        private string _TempCacheFile;

        public string CacheFile
        {
            get
            {
                return _CacheFile;
            }
        }

        public string TempCacheFile
        {
            get
            {
                return _TempCacheFile;
            }
        }

        /// <summary>
        /// Lazy pattern: takes "Va", then the shortest run up to the next "d", so "VaXdYd" captures
        /// "X".
        /// </summary>
        private static readonly Regex VaRegex;

        public void DoLoad()
        {
        }

        public WorkbookHelper(ZbProjectHelper aZbProjectHelper)
        {
            _ZbPrjHelper = aZbProjectHelper;
            // The cache sits beside the executable, while the temporary copy goes under TempPlugin
            // in the current working directory, which need not be the same folder.
            _CacheFile = System.Windows.Forms.Application.StartupPath + "\\" + _ZbPrjHelper.CacheFileName + ".wbk";
            _TempCacheFile = Environment.CurrentDirectory + "\\TempPlugin\\" + _ZbPrjHelper.CacheFileNameTemp + ".xlsx";
        }

        public Stream GetStream(bool aIspreview = false)
        {
            // A missing or failed load gives null rather than an empty stream.
            if (Workbook == null)
            {
                return null;
            }
            // The workbook is written to a scratch stream and its bytes are wrapped in a fresh
            // MemoryStream, so the caller gets a stream positioned at 0.
            MemoryStream memoryStream = new MemoryStream();
            Workbook.Write(memoryStream);
            return new MemoryStream(memoryStream.ToArray());
        }

        public void LoadFile(string afilename)
        {
            // Cleared first, so a missing or unreadable file leaves Workbook null instead of the
            // previous workbook. Load errors are swallowed.
            Workbook = null;
            if (File.Exists(afilename))
            {
                try
                {
                    // FileShare.ReadWrite lets the file open even while another process has it
                    // open for writing.
                    using (FileStream stream = new FileStream(afilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        Workbook = WorkbookFactory.Create(stream);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The analysis sheet (指标分析's spreadsheet) the helper writes the indexes into.
        /// </summary>
        private DevExpress.XtraSpreadsheet.SpreadsheetControl _sheetControl;

        // The index cells of the sheet and what each shows, by row and column.
        private readonly System.Collections.Generic.Dictionary<Tuple<int, int>, QdAnalyzeReport.GsfaItem> _items = new System.Collections.Generic.Dictionary<Tuple<int, int>, QdAnalyzeReport.GsfaItem>();

        public WorkbookHelper(DevExpress.XtraSpreadsheet.SpreadsheetControl sheetControl)
        {
            _sheetControl = sheetControl;
            QdAnalyzeReport.ExcelEventHanlder.Singleton.SheetGridControl.Control = sheetControl;
        }

        private DevExpress.Spreadsheet.Worksheet Sheet
        {
            get
            {
                if (_sheetControl == null)
                    return null;
                var sheets = _sheetControl.Document.Worksheets;
                // Falls back to the first sheet, and adds a sheet if the document has none.
                return sheets.ActiveWorksheet ?? (sheets.Count > 0 ? sheets[0] : sheets.Add());
            }
        }

        /// <summary>
        /// Forgets the index cells of the last analysis (the next Refresh marks them anew).
        /// </summary>
        public void BuildAdorners()
        {
            _items.Clear();
        }

        /// <summary>
        /// Writes the indexes of the analysis into the sheet: a title with the scheme; under 名称, 变量, 金额, 数量 and
        /// 单方造价 a row for each unit project, then the total (zzj), the building area (jzmj) and the cost per area
        /// (dfzj); the parser works the sheet's expressions out with these values.
        /// </summary>
        public void Refresh(ZbProjectHelper helper, ExpParse parse)
        {
            _ZbPrjHelper = helper;
            // The parser goes to the shared active sheet before the null check, so it is set even
            // when nothing gets written.
            QdAnalyzeReport.ExcelEventHanlder.Singleton.SheetGridControl.ActiveSheet.Parse = parse;
            var sheet = Sheet;
            if (sheet == null || helper == null)
                return;
            // EndUpdate in the finally block closes the batch even if writing a cell throws.
            _sheetControl.Document.BeginUpdate();
            try
            {
                _items.Clear();
                sheet.Cells[0, 0].Value = "指标分析（" + helper.CurFaName + "）";
                string[] heads = { "名称", "变量", "金额", "数量", "单方造价" };
                for (int c = 0; c < heads.Length; c++)
                    sheet.Cells[1, c].Value = heads[c];
                double jzmj = parse.ValueOf("jzmj");
                // Row 0 holds the title and row 1 the headers, with units from row 2. With three
                // units they fill rows 2–4, the total goes in row 5, the area in row 6 and the
                // cost per area in row 7.
                int row = 2;
                foreach (var item in helper.GsDwList)
                {
                    // Null entries are skipped without leaving a blank row.
                    if (item == null)
                        continue;
                    WriteRow(sheet, row++, item.Name, item.Var, item.Je, item.Sl, jzmj);
                }
                double total = parse.ValueOf("zzj");
                WriteRow(sheet, row++, "总造价", "zzj", total, 0, jzmj);
                sheet.Cells[row, 0].Value = QdConstVars._jzmj;
                sheet.Cells[row, 1].Value = "jzmj";
                sheet.Cells[row, 2].Value = jzmj;
                // The area and cost-per-area rows fill only the first three columns, but they are
                // still keyed at column 2 like the other rows.
                _items[Tuple.Create(row, 2)] = new QdAnalyzeReport.GsfaItem { MC = QdConstVars._jzmj, Var = "jzmj", Value = jzmj.ToString(), Exp = "$jzmj", JE = jzmj };
                row++;
                double dfzj = parse.ValueOf("dfzj");
                sheet.Cells[row, 0].Value = "单方造价";
                sheet.Cells[row, 1].Value = "dfzj";
                sheet.Cells[row, 2].Value = dfzj;
                _items[Tuple.Create(row, 2)] = new QdAnalyzeReport.GsfaItem { MC = "单方造价", Var = "dfzj", Value = dfzj.ToString(), Exp = "$dfzj", JE = dfzj };
            }
            finally
            {
                _sheetControl.Document.EndUpdate();
            }
        }

        private void WriteRow(DevExpress.Spreadsheet.Worksheet sheet, int row, string name, string var, double je, double sl, double jzmj)
        {
            sheet.Cells[row, 0].Value = name;
            sheet.Cells[row, 1].Value = var;
            sheet.Cells[row, 2].Value = je;
            sheet.Cells[row, 3].Value = sl;
            // For example, je 150000 and jzmj 1200 give 125; a zero or negative area gives 0
            // instead of dividing.
            sheet.Cells[row, 4].Value = jzmj > 0 ? Math.Round(je / jzmj, 2) : 0d;
            // Only the amount column is registered, so cells in other columns of the row are not
            // index cells.
            _items[Tuple.Create(row, 2)] = new QdAnalyzeReport.GsfaItem { MC = name, Var = var, Value = je.ToString(), Exp = "$" + var, JE = je, SL = sl };
        }

        /// <summary>
        /// Whether the range's first cell is an index cell of the analysis, and what it shows.
        /// </summary>
        public bool GetValue(DevExpress.Spreadsheet.Range range, out QdAnalyzeReport.GsfaItem item)
        {
            item = null;
            // Only the top-left cell of the range is checked; a null range gives false.
            return range != null && _items.TryGetValue(Tuple.Create(range.TopRowIndex, range.LeftColumnIndex), out item);
        }

        /// <summary>
        /// What the index cell shows (null for another cell).
        /// </summary>
        public QdAnalyzeReport.GsfaItem GetValue(DevExpress.Spreadsheet.Cell cell)
        {
            QdAnalyzeReport.GsfaItem item;
            // A cell is passed through as a one-cell range.
            return GetValue((DevExpress.Spreadsheet.Range)cell, out item) ? item : null;
        }

        static WorkbookHelper()
        {
            VaRegex = new Regex("Va(.+?)d");
        }
    }
}
