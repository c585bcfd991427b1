using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.ImportExcelHelpersV2
{
    internal class DevWorkBookHelpers : IDisposable
    {
        /// <summary>
        /// This field and the Workbook auto-property are separate storage. Assigning one leaves the
        /// other unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private IWorkbook workbook;

        private IWorkbook Workbook { get; set; }

        public DevWorkBookHelpers()
        {
        }

        /// <summary>
        /// 按名称取工作表,没有时返回 null
        /// </summary>
        public Worksheet GetSheet(string name)
        {
            if (Workbook == null) return null;
            return Workbook.Worksheets.FirstOrDefault(q => q.Name == name);
        }

        /// <summary>
        /// 载入 Excel 文件(xls/xlsx),之前载入的工作簿被释放
        /// </summary>
        public bool LoadFile(string filename)
        {
            Dispose();
            Workbook = new Workbook();
            return Workbook.LoadDocument(filename);
        }

        public IEnumerable<string> GetSheetNames()
        {
            if (Workbook == null) return new List<string>();
            return Workbook.Worksheets.Select(q => q.Name).ToList();
        }

        /// <summary>
        /// Optional parameter defaults are compiled into each call site. Changing showTitle or
        /// isBanIdent defaults needs callers rebuilt before they see it.
        /// </summary>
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

        /// <summary>
        /// waitAction is called with an int, for progress feedback while the sheet is scanned.
        /// </summary>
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
            if (Workbook != null)
            {
                Workbook.Dispose();
                Workbook = null;
            }
        }
    }

    /// <summary>
    /// ExistXhFbryqGznr has no setter. The four column fields are public and can be written by any
    /// caller.
    /// </summary>
    public class RowExistXhFbryqGznr
    {
        public bool ExistXhFbryqGznr { get { return default(bool); } }
        public int XhColumn;
        public int BMColumn;
        public int MCColumn;
        public int GznrColumn;
    }
}
