using DevExpress.Spreadsheet;
using QB.Main.Modules.ProjectManagerNew.BatchProcess;
using QB.Main.Modules.ProjectManagerNew.CommonFun.ExcelBase;
using QB.Main.Modules.ProjectManagerNew.CommonFun.SpecialExcelHelper;
using System;
using System.Collections.Generic;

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

        public Worksheet GetSheet(string name)
        {
            return default(Worksheet);
        }

        public bool LoadFile(string filename)
        {
            return default(bool);
        }
        public IEnumerable<string> GetSheetNames()
        {
            return default(IEnumerable<string>);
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
