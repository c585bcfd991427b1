/*
 * Tracks layout state for one NPOI sheet. It keeps per-row RowExState and FieldItem maps keyed by
 * row index and merged regions by string key, plus the start row, row count, header flag and
 * current row.
 */
using System.Collections.Generic;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace RaldaZa.QD2013.Excel.Core
{
    public class SheetHelper
    {
        public const string HeaderIdent = "标题";

        public const string CatalogIdent = "目录";

        public const string ContinueIdent = "续前项";

        private Dictionary<int, RowExState> _rowStates;

        private Dictionary<int, FieldItem> _fieldItems;

        private Dictionary<string, CellRangeAddress> _mergedRegions;

        private readonly ISheet _sheet;

        private ExcelFaConfigHelper _configHelper;

        private int _startRow;

        private int _rowCount;

        private bool _hasHeader;

        private int _currentRow;

        /// <summary>
        /// Per-row flags: whether the row is a header, and its header and continuation texts.
        /// </summary>
        public class RowExState
        {
            internal bool isHeader;

            internal string headerText;

            internal string continueText;
        }
    }
}
