/*
 * Wraps one NPOI sheet and turns it into CDataRow records, using a dictionary of per-row states
 * (_exStates) keyed by row index and a lazily built column-to-field map (_colIdents). AutoIdent,
 * IdentRows, IdentHeader and the Gen* methods fill the row states, marking rows as header, catalog
 * or table-marker rows and choosing which are Selected. GetDataRows then reads only the Selected
 * rows, in row order, through the column map. GetHeaderIdent is the only method that creates
 * _colIdents, so it must run before GetDataRows, GetCMatchIdents or ChangeHeard, which read that
 * map without a null check. GetCMatchIdents walks header blocks and matches their title cells
 * against the configured write-back fields.
 */
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Excel.Core
{
    /// <summary>
    /// 工作表助手
    /// </summary>
    public class SheetHelper {
        /// <summary>
        /// 表头标识
        /// </summary>
        public const string HeaderIdent = "标题";
        /// <summary>
        /// 目录标识
        /// </summary>
        public const string CatalogIdent = "目录";
        /// <summary>
        /// 续前项 特殊标识
        /// </summary>
        public const string ContinueIdent = "续前项";

        /// <summary>
        /// Row index to row state; only entries whose Selected is true become data rows in
        /// GetDataRows, and the entry's Ident picks the row's BmGroup there.
        /// </summary>
        private Dictionary<int, RowExState> _exStates;
        /// <summary>
        /// 列索引和字典映射
        /// </summary>
        private Dictionary<int, FieldItem> _colIdents;
        /// <summary>
        /// 合并单元缓存
        /// </summary>
        private Dictionary<string, CellRangeAddress> _mergeds;
        /// <summary>
        /// 当前表
        /// </summary>
        private readonly ISheet _sheet;
        /// <summary>
        /// excel单位工程配置信息
        /// </summary>
        private ExcelFaConfigHelper _excelFaConfig;
        /// <summary>
        /// 表头总行数
        /// </summary>
        private int _HeaderRowCount = 1;
        /// <summary>
        /// 表头开始行标
        /// </summary>
        private int _HeaderStartRow;
        private bool haveHidden;
        private int haveHiddenIndex;
        /// <summary>
        /// 构造工作表助手
        /// </summary>
        /// <param name="sheet">当前表</param>
        /// <param name="excelFaConfig"></param>
        public SheetHelper(ISheet sheet, ExcelFaConfigHelper excelFaConfig)
        {
            _sheet = sheet;
            _exStates = new Dictionary<int, RowExState>();
            _excelFaConfig = excelFaConfig;
            // Starting value only; IdentHeader's last branch and InitColumnHidden replace it, and
            // GetCMatchIdents and AutoIdent read whichever value is current.
            _HeaderRowCount = _excelFaConfig.HeaderRowCount;

            // Nothing in this class changes this, so IdentHeader, AutoIdent and GetCMatchIdents
            // count from row 0, while GetExcelFirstCatalogData and InitColumnHidden use the
            // configured HeaderStartRow instead.
            _HeaderStartRow = 0;
        }

        /// <summary>
        /// 获取excel文件第一个目录id
        /// </summary>
        /// <returns></returns>
        public CDataRow GetExcelFirstCatalogData()
        {
            // Scans forward from the configured header start row, skipping the header row itself
            // and absent rows, and returns the first row whose column-0 text starts with "目录"; it
            // returns null when there is none.
            int headerStartRow = _excelFaConfig.HeaderStartRow;
            for (int i = headerStartRow; i < _sheet.LastRowNum; i++)
            {
                var row = _sheet.GetRow(i);
                if (row == null || row.RowNum == headerStartRow)
                    continue;

                var firstCell = row.FirstOrDefault(a => a.ColumnIndex == 0);
                if (firstCell != null)
                {
                    // A numeric cell is read through its number's ToString, so 3.0 gives "3"; any
                    // other cell type is read as its string value.
                    var code = firstCell.CellType == CellType.Numeric ? firstCell.NumericCellValue.ToString() : firstCell.StringCellValue;
                    if (code.StartsWith(SheetHelper.CatalogIdent))
                    {
                        var cdata = new CDataRow();
                        cdata.objectItem = row;
                        cdata.Ident = code;
                        // Ident2 receives the row's state Ident from _exStates, not its Ident2,
                        // and it is null when the row has no state yet.
                        cdata.Ident2 = GetRowIdent(i); ;
                        // Appending string.Empty turns a missing column-1 cell (null) into "" and
                        // a numeric cell into its number text.
                        cdata.AddValue("Name", GetCellValue(i, 1) + string.Empty);

                        return cdata;
                    }
                }
            }
            return null;
        }

        #region 合并单元格处理
        /// <summary>
        /// 构造缓存
        /// </summary>
        private void BuildMergedsCache()
        {
            _mergeds = new Dictionary<string, CellRangeAddress>();
            for (int k = 0; k < _sheet.NumMergedRegions; k++)
            {
                var region = _sheet.GetMergedRegion(k);
                _mergeds[region.FormatAsString()] = region;
            }
        }

        /// <summary>
        /// 获取指定单元格的合并起始单元格和合并跨度
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <param name="firstRow"></param>
        /// <param name="firstColumn"></param>
        /// <param name="rowSpan"></param>
        /// <param name="colSpan"></param>
        /// <returns></returns>
        public bool GetMergeFirstCell(int rowIndex, int colIndex, out int firstRow, out int firstColumn, out int rowSpan, out int colSpan)
        {
            // Defaults describe the cell as its own 1×1 region, and these values stay in place
            // when the cell is not merged.
            firstRow = rowIndex;
            firstColumn = colIndex;
            colSpan = 1;
            rowSpan = 1;
            if (!this.IsMergeCell(rowIndex, colIndex, out rowSpan, out colSpan))
                return false;

            // A second scan over the regions finds the same region that IsMergeCell matched; for a
            // region covering rows 1–3 and columns 1–2 (0-based) and the cell (2, 2), this gives
            // firstRow 1, firstColumn 1, rowSpan 3 and colSpan 2.
            for (int k = 0; k < _sheet.NumMergedRegions; k++)
            {
                var merge = _sheet.GetMergedRegion(k);
                if (merge.IsInRange(rowIndex, colIndex))
                {
                    firstRow = merge.FirstRow;
                    firstColumn = merge.FirstColumn;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// 测试当前单元格是否是合并单元格
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="colIndex">列索引</param>
        /// <param name="rowSpan">行跨度</param>
        /// <param name="colSpan">列跨度</param>
        /// <returns>true or false</returns>
        public bool IsMergeCell(int rowIndex, int colIndex, out int rowSpan, out int colSpan)
        {
            rowSpan = 1;
            colSpan = 1;
            // Linear scan over all merged regions on every call; the first region that contains
            // the cell decides the result.
            for (int k = 0; k < _sheet.NumMergedRegions; k++)
            {
                var merge = _sheet.GetMergedRegion(k);
                if (merge.IsInRange(rowIndex, colIndex))
                {
                    // Spans are inclusive counts, so a region from row 4 to row 6 gives rowSpan 6
                    // − 4 + 1 = 3.
                    rowSpan = merge.LastRow - merge.FirstRow + 1;
                    colSpan = merge.LastColumn - merge.FirstColumn + 1;
                    return true;
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// 获取单元格的样式
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="colIndex">列索引</param>
        /// <returns></returns>
        public ICellStyle GetCellStyle(int rowIndex, int colIndex)
        {
            // Returns null when the row or the cell does not exist, not a default style.
            var row = _sheet.GetRow(rowIndex);
            if (row != null)
            {
                var cell = row.GetCell(colIndex);
                if (cell != null)
                {
                    return cell.CellStyle;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取标识符或者表头行
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public string GetHeaderIdent(int col)
        {
            // The map is built only once; later calls reuse it, and ChangeHeard edits it in place.
            if (this._colIdents == null)
            { //初始化表头映射
                _colIdents = new Dictionary<int, FieldItem>();
                int headerCount = PopulationUtl.GetPopulationCount();//分项属性数据项
                int leftHeaderCount = _excelFaConfig.InitHeaderCount;//初始设计表格列数
                int configCount = leftHeaderCount + headerCount;//配置表格总数
                // A negative InitHeaderCount, or a population count of zero or less (so that
                // configCount <= leftHeaderCount), returns "" on this call but leaves an empty map
                // behind, so every later call skips this block and returns null.
                if (leftHeaderCount < 0 || configCount <= leftHeaderCount)
                {
                    return string.Empty;
                }

                // The widths come from the first sheet of the configured file, reopened from disk,
                // not from this helper's own sheet; each width entry stands for a pair of columns
                // (see GetWidths).
                WorkbookHelper workbookHelper = new WorkbookHelper();
                workbookHelper.LoadFile(_excelFaConfig.ExcelFileName);
                var sheetHelper = workbookHelper.GetSheetHelper(0, _excelFaConfig);
                var strlist = sheetHelper.GetWidths();

                // Where is used only for its side effect on _colIdents, and ToList forces it to
                // run. Entries below leftHeaderCount map column ii to population attribute ii,
                // with the width number as Caption.
                strlist.Where((a, ii) =>
                {
                    if (ii < leftHeaderCount)
                    {
                        _colIdents[ii] = new FieldItem()
                        {
                            Name = PopulationUtl.GetPopulationAttr(ii),
                            Caption = string.Format("{0}", a)
                        };
                    }
                    else
                    {
                        // Every entry at or past leftHeaderCount rewrites columns 11 to 15, so
                        // those five fields end up with the Caption of the last width entry. When
                        // leftHeaderCount is below 11, columns from leftHeaderCount to 10 get no
                        // entry.
                        _colIdents[11] = new FieldItem
                        {
                            Name = PopulationUtl.GetPopulationAttr(11),
                            Caption = string.Format("{0}", a)
                        };
                        _colIdents[12] = new FieldItem
                        {
                            Name = PopulationUtl.GetPopulationAttr(12),
                            Caption = string.Format("{0}", a)
                        };
                        _colIdents[13] = new FieldItem
                        {
                            Name = PopulationUtl.GetPopulationAttr(13),
                            Caption = string.Format("{0}", a)
                        };
                        _colIdents[14] = new FieldItem
                        {
                            Name = PopulationUtl.GetPopulationAttr(14),
                            Caption = string.Format("{0}", a)
                        };
                        _colIdents[15] = new FieldItem
                        {
                            Name = PopulationUtl.GetPopulationAttr(15),
                            Caption = string.Format("{0}", a)
                        };
                    }
                    return true;
                }).ToList();
            }

            // Returns the field Name, not the Caption, and null for any column that has no entry.
            if (this._colIdents.ContainsKey(col))
                return this._colIdents[col].Name;
            else
                return null;
        }

        /// <summary>
        /// 修改表头
        /// </summary>
        /// <param name="col"></param>
        /// <param name="item"></param>
        public void ChangeHeard(int col, FieldItem item)
        {
            // Adds or replaces the column's field; _colIdents must already exist (built by
            // GetHeaderIdent), or this throws NullReferenceException.
            this._colIdents[col] = item;
        }

        /// <summary>
        /// 获取表指定单元格的值
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public object GetCellValue(int row, int col)
        {
            // Returns the typed cell value boxed (bool, double, string or the error code), or null
            // when the row or cell is absent.
            var r = _sheet.GetRow(row);
            if (r == null) return null;
            var c = r.GetCell(col);
            if (c == null) return null;
            switch (c.CellType)
            {
                case CellType.Unknown: return "{UnknownType}";
                case CellType.Boolean: return c.BooleanCellValue;
                case CellType.Numeric: return c.NumericCellValue;
                case CellType.String: return c.StringCellValue;
                case CellType.Error: return c.ErrorCellValue;

                // Formula and Blank cells, and any other unlisted type, come back as null.
                default: return null;
            }
        }

        /// <summary>
        /// 向指定单元格写入值
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="obj"></param>
        public void SetCellValue(int row, int col, object obj)
        {
            // Creates the row and the cell when they are missing, so even a value of an unhandled
            // type leaves an empty cell in place.
            var r = _sheet.GetRow(row);
            if (r == null) r = _sheet.CreateRow(row);
            var c = r.GetCell(col);
            if (c == null) c = r.CreateCell(col);
            if (obj is string)
            {
                var v = obj as string;
                // Only unsigned digits with an optional fraction become numbers, so "12.50" is
                // stored as 12.5, while "-3", "1e5" or " 12" stay text.
                var regex = new Regex(@"^\d+(\.\d+)?$");
                if (regex.IsMatch(v))
                {
                    c.SetCellValue(double.Parse(v));
                }
                else
                {
                    c.SetCellValue(v);
                }
            }
            else if (obj is decimal || obj is double || obj is int)
            {
                // decimal, double and int go through their text form and back to double; long,
                // float, null and other types write nothing.
                c.SetCellValue(double.Parse(obj.ToString()));
            }
            else if (obj is bool)
            {
                c.SetCellValue((bool)obj);
            }
        }

        /// <summary>
        /// 获取表格列宽
        /// </summary>
        /// <returns></returns>
        public List<int> GetWidths()
        {
            // Row 0 must exist. LastCellNum is one past the last cell index, so a row whose last
            // cell is at index 5 gives 6.
            var cols = _sheet.GetRow(0).LastCellNum;

            var result = new List<int>();

            // Columns are taken in pairs (0+1, 2+3, …), and the list stops at the first pair where
            // both widths are 0. For example, widths 2000, 1000, 0, 0 give [3000].
            for (int i = 0; i < cols; i += 2)
            {
                var width = _sheet.GetColumnWidth(i);
                var width2 = _sheet.GetColumnWidth(i + 1);

                if (width == 0 && width2 == 0)
                {
                    break;
                }
                result.Add((int)(width + width2));
            }

            return result;
        }

        /// <summary>
        /// 获取表格行数
        /// </summary>
        public int RowCount
        {
            get
            {
                // This is the zero-based index of the last row, so a sheet with rows 0 to 9 gives
                // 9, not 10.
                return _sheet.LastRowNum;
            }
        }
        /// <summary>
        /// 识别标题文件
        /// </summary>
        /// <param name="faItem"></param>
        /// <param name="isClearHeaderIdent"></param>
        /// <param name="isClearRowIdent"></param>
        public void IdentHeader(FaItem faItem, bool isClearHeaderIdent = false, bool isClearRowIdent = false)
        {
            // Row 0 always becomes the selected header row. When the header has 3 or more rows,
            // every row in the header block is marked as a header too, but only row 0 stays
            // selected; for example, a count of 3 marks rows 0, 1 and 2, with only row 0 selected.
            if (isClearHeaderIdent)
            {
                var hstate = this._exStates[0] = new RowExState { Ident = HeaderIdent, Selected = true };
                if (this._HeaderRowCount >= 3)
                {
                    for (int i = _HeaderStartRow; i < _HeaderStartRow + this._HeaderRowCount; i++)
                    {
                        this._exStates[i] = new RowExState { Ident = HeaderIdent, Selected = i == 0 };
                    }
                }
            }

            // These three kind-and-flag combinations go through row identification; every other
            // kind only recomputes the header row count.
            if (faItem.FaType == FaType.单位工程指标表 && !faItem.GzTable)
            {
                IdentRows(isClearRowIdent);
            }
            else if (faItem.FaType == FaType.单项工程指标表 && faItem.GzQdType == 1)
            {
                IdentRows(isClearRowIdent);
            }
            else if (faItem.FaType == FaType.建设项目指标表 && faItem.GzTable)
            {
                IdentRows(isClearRowIdent);
            }
            else
            {
                // Every cell of this row has the row's own index, so maxHRowCount stays at
                // _HeaderStartRow and the header count becomes 1 whenever that row exists.
                var jrow = _sheet.GetRow(_HeaderStartRow);
                if (jrow != null)
                {
                    int maxHRowCount = this._HeaderStartRow;//最大表头总行数
                    var actAll = new Action<int, int>((i1, i2) =>
                    {
                        if (maxHRowCount < i1) maxHRowCount = i1;
                    });

                    jrow.Cells.ForEach(c =>
                    {
                        var ridx = c.RowIndex;
                        var cint = c.ColumnIndex;
                        actAll(ridx, cint);
                    });

                    this._HeaderRowCount = maxHRowCount - this._HeaderStartRow + 1;
                }
            }
        }

        /// <summary>
        /// 识别表行
        /// </summary>
        /// <param name="isClearRowIdent"></param>
        public void IdentRows(bool isClearRowIdent)
        {
            // Nothing happens unless isClearRowIdent is true, so existing row states are kept by
            // default.
            if (isClearRowIdent)
            {
                if (_excelFaConfig.XeeFaItem.CatalogId.IsEmpty())
                {
                    // With no catalog id, row 1 becomes the selected catalog row and no Ident2 is
                    // set.
                    this._exStates[1] = new RowExState { Ident = CatalogIdent, Ident2 = null, Selected = true };
                }
                else
                {
                    // The first catalog row sits right after the inward rows; with 2 inward rows,
                    // that is row 3.
                    var fristCatalogRow = _excelFaConfig.AddInwardRowCount + 1;
                    this._exStates[fristCatalogRow] = new RowExState { Ident = CatalogIdent, Ident2 = _excelFaConfig.FirstCatalogIdent(), Selected = true };
                }

                if (!_excelFaConfig.XeeFaItem.CatalogId.IsEmpty())
                {
                    // This loop starts at the same row as the catalog entry above, so if that row
                    // has a column-0 cell, its selected catalog state is replaced by an unselected
                    // one that carries the cell text. Rows from there down to, but not including,
                    // LastRowNum get the same treatment.
                    for (int i = 1 + _excelFaConfig.AddInwardRowCount; i < _sheet.LastRowNum; i++)
                    {
                        var row = _sheet.GetRow(i);
                        if (row == null)
                            continue;
                        var cell = row.GetCell(0);
                        if (cell != null)
                        {
                            this._exStates[i] = new RowExState { Ident = cell.CellType == CellType.Numeric ? cell.NumericCellValue.ToString() : cell.StringCellValue, Ident2 = null, Selected = false };
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 产生表头行标识
        /// </summary>
        /// <param name="ident"></param>
        /// <param name="count"></param>
        public void GenTableHeaderIdent(int ident, int count)
        {
            // Neither parameter is read; the three markers always go to rows 21, 26 and 31 and are
            // unselected, and their Ident strings are what GetDataRows maps to BmGroup1, BmGroup2
            // and BmGroup3.
            var rexSta = new RowExState { Ident = "表格标识|单价表列", Selected = false };
            var rexSta2 = new RowExState { Ident = "表格标识|合计表列", Selected = false };
            var rexSta3 = new RowExState { Ident = "表格标识|数量表列", Selected = false };
            this._exStates[21] = rexSta;
            this._exStates[26] = rexSta2;
            this._exStates[31] = rexSta3;
        }

        /// <summary>
        /// 产生目录列标识
        /// </summary>
        public void GenCatalogRowIdent(int ident)
        {
            // The catalog row is one past the given index, matching IdentRows' "AddInwardRowCount
            // + 1"; for example, 2 gives row 3.
            this._exStates[1 + ident] = new RowExState { Ident = CatalogIdent, Selected = true };
        }

        /// <summary>
        /// 初始化列匹配设置
        /// </summary>
        public void InitColumnHidden()
        {
            var jrow = _sheet.GetRow(_excelFaConfig.HeaderStartRow + 1);
            if (jrow != null)
            {
                // The maximum starts at the configured last header row and rises only if the row
                // right after the start row holds a value outside column 0. For example, with
                // HeaderStartRow 3 and HeaderRowCount 1, it starts at 3, and a value in row 4,
                // column 2 raises it to 4.
                int maxHRowCount = _excelFaConfig.HeaderStartRow + _excelFaConfig.HeaderRowCount - 1;
                var act = new Action<int, int>((i1, i2) =>
                {
                    var id = GetCellValue(i1, i2);
                    if (id != null)
                    {
                        if (maxHRowCount < i1) maxHRowCount = i1;
                    }
                });
                jrow.Cells.Where(c => c.ColumnIndex != 0).ToList().ForEach(c =>
                {
                    act(jrow.RowNum, c.ColumnIndex);
                });

                // The header count runs from the configured start to this row, so the example above leaves 2.
                this._HeaderRowCount = maxHRowCount - _excelFaConfig.HeaderStartRow + 1;
            }
        }
        /// <summary>
        /// 获取行的标记
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string GetRowIdent(int row)
        {
            // Returns the state's Ident (not Ident2), or null when the row has no state.
            return this.FindOrCreateRowIdent(row, false) != null ? this.FindOrCreateRowIdent(row, false).Ident : null;
        }

        /// <summary>
        /// 获取或新创建表项
        /// </summary>
        /// <param name="row"></param>
        /// <param name="isCreate"></param>
        /// <returns></returns>
        public RowExState FindOrCreateRowIdent(int row, bool isCreate)
        {
            // A missing row gets a new unselected "新增" state only when isCreate is true; otherwise
            // the result is null. An existing state is returned unchanged and is never replaced.
            if (!this._exStates.ContainsKey(row))
            {
                if (isCreate)
                {
                    this._exStates[row] = new RowExState { Selected = false, Ident = "新增" };
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return this._exStates[row];
            }
            return this._exStates[row];
        }

        /// <summary>
        /// excel列类型映射 只对建设项目汇总表、单项工程汇总表管用
        /// </summary>
        /// <returns></returns>
        public List<CMatchIdent> GetCMatchIdents()
        {
            // Header blocks are _HeaderRowCount rows tall, starting at row 0; with a count of 2,
            // the blocks are rows 0–1, 2–3, 4–5 and so on, each becoming one CMatchIdent until a
            // block finds nothing.
            List<CMatchIdent> idents = new List<CMatchIdent>();
            var firstRow = this._HeaderStartRow;
            var lastRow = this._HeaderRowCount - 1;

            int idx = 0;
            // The ushort.MaxValue cap on idx is what ends the loop if _HeaderRowCount is 0 or
            // less, because then the rows never advance.
            while (idx != ushort.MaxValue)
            {
                var entity = new CMatchIdent();

                bool zero = true;
                foreach (var header in this._colIdents)
                {
                    // Only mapped columns whose field name the write-back setting includes are
                    // considered.
                    if (!this._excelFaConfig.XeeFaItem.WriteBackHasModify.IncludeHeader(header.Value.Name))
                        continue;

                    var rows = _sheet.GetRow(firstRow);
                    if (rows != null)
                    {
                        var cell = rows.GetCell(header.Key);
                        if (cell != null)
                        {
                            CMatchCol col = new CMatchCol();
                            col.Col = header.Key;
                            // Each column gets the first write-back field that matches its
                            // first-row text, or a null Match when none does. Any match at all in
                            // a first row clears zero, while matches in the second row do not.
                            col.Match = this._excelFaConfig.XeeFaItem.Option.WriteBackFields.FindItemsByAll(x =>
                            {
                                if (x.IsMatch(cell.StringCellValue))
                                    zero = false;
                                return x.IsMatch(cell.StringCellValue);
                            }).FirstOrDefault();

                            entity.MatchCols.Add(col);

                            // In a multi-row block, the cell just below in the same column is
                            // matched too and added as a second entry with the same Col.
                            if (firstRow < lastRow)
                            {
                                var row2s = _sheet.GetRow(firstRow + 1);
                                if (row2s != null)
                                {
                                    cell = row2s.GetCell(col.Col);
                                    if (cell != null)
                                    {
                                        CMatchCol col2 = new CMatchCol();
                                        col2.Col = col.Col;
                                        col2.Match = this._excelFaConfig.XeeFaItem.Option.WriteBackFields.FindItemsByAll(x => x.IsMatch(cell.StringCellValue)).FirstOrDefault();

                                        entity.MatchCols.Add(col2);
                                    }
                                }
                            }
                        }
                    }

                    if (firstRow == lastRow && entity.MatchCols.All(m => m.Col != header.Key))
                    {
                        var rowss = _sheet.GetRow(firstRow);
                        if (rowss != null)
                        {
                            var cell = rowss.GetCell(header.Key);
                            if (cell != null)
                            {
                                var content = cell.StringCellValue;

                                var item = new CMatchCol();
                                item.Col = header.Key;
                                item.Match = this._excelFaConfig.XeeFaItem.Option.WriteBackFields.FindItemsByAll(x => x.IsMatch(content)).FirstOrDefault();
                                entity.MatchCols.Add(item);
                            }

                            continue;
                        }
                    }
                }

                // A block with no columns, or with no first-row match, ends the scan, and it is
                // not added.
                if (entity.MatchCols.Count == 0 || zero)
                {
                    break;
                }


                // The label is the block's first row number and its column-0 text, with " 等" added
                // for multi-row blocks; for example, "0 序号 等".
                var contentclickone = this.GetCellValue(firstRow, 0) + string.Empty;
                entity.Ident = firstRow.ToString() + " " + contentclickone + (lastRow > firstRow ? " 等" : "");

                if (this._HeaderRowCount > 0)
                {
                    firstRow += this._HeaderRowCount;
                    lastRow += this._HeaderRowCount;
                }
                idx++;
                idents.Add(entity);
            }

            return idents;
        }

        /// <summary>
        /// 获取行列状态
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, RowExState> GetStates()
        {
            // Returns the live dictionary itself, so changes a caller makes show up in later
            // GetDataRows and FindOrCreateRowIdent calls.
            return _exStates;
        }

        /// <summary>
        /// 获取当前表
        /// </summary>
        /// <returns></returns>
        public ISheet GetSheet()
        {
            return _sheet;
        }

        /// <summary>
        /// 自动识别表
        /// </summary>
        /// <param name="faItem"></param>
        /// <param name="isClearRowIdent"></param>
        /// <param name="isClearHeaderIdent"></param>
        public void AutoIdent(FaItem faItem, bool isClearRowIdent, bool isClearHeaderIdent)
        {
            Func<IRow, Action<int, int>, bool> act = (r, a) => {
                r.Cells.ForEach(c => {
                    var crow = c.RowIndex;
                    var cidx = c.ColumnIndex;
                    a(crow, cidx);
                });
                return true;
            };

            // Inward rows only relabel existing states as "固定栏位" and never create or select any;
            // for a project summary table, they are the rows right after the header block (header
            // 0 with count 3 and 2 inward rows gives rows 3 and 4).
            if (_excelFaConfig.AddInwardRowCount > 0)
            {
                if (_excelFaConfig.FaType == FaType.建设项目指标表 && _excelFaConfig.GzTable)
                {
                    for (int i = 0; i < _excelFaConfig.AddInwardRowCount; i++)
                    {
                        var ridx = _HeaderStartRow + _HeaderRowCount + i;
                        var r = _sheet.GetRow(ridx);
                        if (r != null)
                        {
                            if (this._exStates.ContainsKey(ridx))
                            {
                                this._exStates[ridx].Ident = "固定栏位";
                            }
                        }
                    }
                }
                else
                {

                    // Otherwise the inward rows are rows 0 to AddInwardRowCount − 1. The per-cell
                    // pass below relabels the same row again when any of its cells lies at or
                    // right of HeaderStartCol.
                    for (int i = 0; i < _excelFaConfig.AddInwardRowCount; i++)
                    {
                        if (this._exStates.ContainsKey(i))
                        {
                            this._exStates[i].Ident = "固定栏位";
                        }
                        IRow r = _sheet.GetRow(i);
                        if (r != null)
                        {
                            r.Cells.ForEach(c =>
                            {
                                var ridx = c.RowIndex;
                                var cidx = c.ColumnIndex;
                                if (cidx >= _excelFaConfig.HeaderStartCol)
                                {
                                    if (this._exStates.ContainsKey(ridx))
                                    {
                                        this._exStates[ridx].Ident = "固定栏位";
                                    }
                                }
                            });
                        }
                    }
                }
            }


            // IdentRows and IdentHeader replace whole state objects, so a row they write loses the
            // "固定栏位" label set above. IdentHeader runs last, so its header states win on shared
            // rows; for example, a 3-row header overwrites the catalog state that IdentRows put on
            // row 1.
            IdentRows(isClearRowIdent);

            IdentHeader(faItem, isClearHeaderIdent, isClearRowIdent);
        }

        /// <summary>
        /// 获取数据表 【序号、编码、名称、数量】
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CDataRow> GetDataRows()
        {
            // Lazy: nothing is read until the result is enumerated. The Selected filter is applied
            // once to a snapshot, while the Ident of each state is read later, so a StripRow edit
            // to a later row changes that row's BmGroup.
            foreach (var kp in this._exStates.OrderBy(x => x.Key).Where(x => x.Value.Selected).ToList())
            {
                var data = new CDataRow();
                int rIdent = kp.Key;
                var oRow = _sheet.GetRow(rIdent);
                if (oRow == null)
                    continue;
                data.objectItem = oRow;

                // Only cells in mapped columns are read, left to right; this order matters,
                // because Code appends to an Ident only when a column to its left has already set
                // one.
                oRow.Cells.OrderBy(x => x.ColumnIndex).Where(x => _colIdents.ContainsKey(x.ColumnIndex)).ToList().ForEach(cell =>
                {
                    int cIdent = cell.ColumnIndex;
                    string caption = this._colIdents[cIdent].Name;

                    object value = null;
                    switch (cell.CellType)
                    {
                        case CellType.Unknown: value = "{UnknownType}"; break;
                        case CellType.Boolean: value = cell.BooleanCellValue; break;
                        case CellType.Numeric:
                            value = cell.NumericCellValue;
                            // For quantity and price fields, the number is turned into text with
                            // up to four decimals and no leading zero: 12.5 gives "12.5", 3.0
                            // gives "3", and 0.25 gives ".25".
                            if (caption.IsMatch("量(\\w{0,3})|单(\\w{0,3})$"))   // AM/BM 量、单
                            {
                                value = string.Format("{0:####.####}", value);
                            }
                            else if (caption.IsMatch("^(C|D|K|L|M|J|Cm|Dm|Km|Lm|BM)$"))
                            {
                                // For the listed rate fields, the number is shown as a whole
                                // percentage, so 0.15 gives "15%" and 1.2 gives "120%".
                                value = string.Format("{0:##%}", value);
                            }
                            break;
                        case CellType.String: value = cell.StringCellValue; break;
                        case CellType.Error: value = cell.ErrorCellValue; break;
                    }

                    // The StripRow value is a comma list, using either ',' or '，'. A piece with
                    // one number n relabels row n, and a piece with two or more relabels the rows
                    // from the first number to the second, inclusive. Only rows above 0 that
                    // already have a state are changed, and text that is not a number makes
                    // int.Parse throw.
                    if (caption == "StripRow")
                    {
                        if (value != null)
                        {
                            var oddRowsstr = value + "" as string;
                            var oddRows = oddRowsstr.SpliteTabl(',', '，');
                            foreach (var item in oddRows)
                            {
                                var rows = item.Split(new string[] { "" }, StringSplitOptions.RemoveEmptyEntries);
                                if (rows.Length == 1)
                                {
                                    int r = int.Parse(rows[0]);
                                    if (r > 0 && _exStates.ContainsKey(r))
                                    {
                                        _exStates[r].Ident = "判断符单";
                                    }
                                }
                                else if (rows.Length > 1)
                                {
                                    int row_1 = int.Parse(rows[0]);
                                    int row_2 = int.Parse(rows[1]);
                                    if (row_1 > 0 && row_2 > 0)
                                    {
                                        for (int i = row_1; i <= row_2; i++)
                                        {
                                            if (_exStates.ContainsKey(i))
                                                _exStates[i].Ident = "判断符单";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (caption == "Code" && !data.Ident.IsEmpty())
                    {
                        // The code is appended after the existing Ident, so Ident "3" with Code
                        // "010101" becomes "3|010101".
                        data.Ident += "|" + value;
                    }
                    else if (caption == "SeqCode" && this._excelFaConfig.XeeFaItem.NumberRule.Identify)    // 序号
                    {
                        // The sequence number becomes the Ident only in the two listed
                        // state-and-mode pairs; a double is written through ToString, so 3.0 gives
                        // "3".
                        if (this._excelFaConfig.State == ExcelConvertState.新增 && this._excelFaConfig.XeeFaItem.NumberRule.Mode == NumberRuleMode.部颁)
                        {
                            data.Ident = (value is double) ? ((double)value).ToString() : (value as string) + "";
                        }
                        else if (this._excelFaConfig.State == ExcelConvertState.修改 && this._excelFaConfig.XeeFaItem.NumberRule.Mode == NumberRuleMode.自定义)
                        {
                            data.Ident = (value is double) ? ((double)value).ToString() : (value as string) + "";
                        }
                    }
                    else if (caption == "Amount")       // 数量
                    {
                        // Amount fills the Ident only when nothing to its left has set one yet and
                        // the cell is not an empty string.
                        if (data.Ident.IsEmpty())
                        {
                            if (!(cell.CellType == CellType.String && cell.StringCellValue.IsEmpty()))
                            {
                                data.Ident = (value is double) ? ((double)value).ToString() : (value as string) + "";
                            }
                        }
                    }

                    // Appending "" turns null into empty text, so every mapped cell leaves a key
                    // even when its value is null.
                    data.AddValue(caption, value + "");
                    data.Values[caption] = value + "";
                });

                // Rows that end up with no Ident are skipped, whatever else they hold.
                if (data.Ident.IsEmpty())
                {
                    continue;
                }

                data.Ident2 = kp.Value.Ident2;
                // The marker Idents from GenTableHeaderIdent choose between the three code groups;
                // any other Ident, including "目录" and "判断符单", gets BmGroup1.
                if (kp.Value.Ident == "表格标识|单价表列")
                {
                    data.BmGroup = this._excelFaConfig.BmGroup1;
                }
                else if (kp.Value.Ident == "表格标识|合计表列")
                {
                    data.BmGroup = this._excelFaConfig.BmGroup2;
                }
                else if (kp.Value.Ident == "表格标识|数量表列")
                {
                    data.BmGroup = this._excelFaConfig.BmGroup3;
                }
                else
                {
                    data.BmGroup = this._excelFaConfig.BmGroup1;
                }


                var fapb = this._excelFaConfig.XeeFaItem.Option.Fapb;
                var fapc = this._excelFaConfig.XeeFaItem.Option.Fapc;
                var q = this._excelFaConfig.XeeFaItem.Option.EleCodeRule;

                var o_Code = data.Values.ContainsKey("Code") ? data.Values["Code"] : null;
                // Without Fapb, Fapc or a Code, a row is kept only when it has some pricing
                // content. For example, a row with only Name and Amount is dropped, while the same
                // row with a Price is kept unless EleCodeRule is 定制.
                if (!(fapb || fapc || !o_Code.IsEmpty()))
                {
                    var o_DingE = data.Values.ContainsKey("DingE") ? data.Values["DingE"] : null;
                    var o_Price = data.Values.ContainsKey("Price") ? data.Values["Price"] : null;
                    var o_Material = data.Values.ContainsKey("Material") ? data.Values["Material"] : null;
                    var o_Machine = data.Values.ContainsKey("Machine") ? data.Values["Machine"] : null;
                    var o_Artificial = data.Values.ContainsKey("Artificial") ? data.Values["Artificial"] : null;
                    var o_Rate = data.Values.ContainsKey("Rate") ? data.Values["Rate"] : null;

                    if (o_DingE.IsEmpty()
                        && (o_Price.IsEmpty() || q == SityMode.定制)
                        && o_Material.IsEmpty()
                        && o_Machine.IsEmpty()
                        && o_Artificial.IsEmpty()
                        && o_Rate.IsEmpty())
                        continue;
                }

                yield return data;
            }
        }

        /// <summary>
        /// 行状态
        /// </summary>
        public class RowExState
        {
            /// <summary>
            /// Selected decides whether GetDataRows reads the row, Ident labels the row and picks
            /// its BmGroup, and Ident2 is copied into CDataRow.Ident2.
            /// </summary>
            internal bool Selected;
            internal string Ident;
            internal string Ident2;
        }
    }
}
