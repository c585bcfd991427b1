/*
 * Loads every sheet of a workbook through NPOI into plain row and cell lists of display text. It
 * then builds a mapping table from the shown sheet's header row and binds it as the tree's
 * DataSource. Call order: LoadExcel, then LoadConfig to create the mapping rows, then WriteValue
 * to fill each row's ValueText from a sheet. GetNumber reloads a file while keeping the shown
 * sheet and header position. SaveTemplete stores a copy of the mapping under a name in a static
 * dictionary shared by all trees.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using DevExpress.XtraTreeList.Nodes;
using NPOI.SS.UserModel;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 表格导入：树表载入一个工作簿的各工作表，以映射行（Name 字段名、Match 匹配文字、RowIndex/ColIndex 位置）对照表格取值
    /// </summary>
    public partial class cxTreeList
    {
        /// <summary>
        /// 载入的工作簿的全部工作表
        /// </summary>
        public List<ExcelWorksheet> AllWorksheets { get; private set; } = new List<ExcelWorksheet>();

        /// <summary>
        /// 供映射的工作表（载入后同 <see cref="AllWorksheets"/>；清空后为空）
        /// </summary>
        public List<ExcelWorksheet> Worksheets { get; set; }

        /// <summary>
        /// 正在显示的工作表序号
        /// </summary>
        public int ViewWorksheetIndex { get; set; }

        /// <summary>
        /// 显示的工作表中表头所占的行数：取值自此行起
        /// </summary>
        public int _viewWorksheetRowCount;

        /// <summary>
        /// 载入的是用户的文件（true）还是配置的模板（false）
        /// </summary>
        public bool ExcuteSpecialCastFunc { get; set; }

        /// <summary>
        /// 载入的是样例（模板）文件
        /// </summary>
        public bool IsExample { get; set; }

        /// <summary>
        /// 载入的是特殊格式的模板
        /// </summary>
        public bool IsSpecialTemplate { get; set; }

        /// <summary>
        /// 样例文件名
        /// </summary>
        public string ExampleFileName { get; set; }

        /// <summary>
        /// 模板标记（配置名）
        /// </summary>
        public string TempleteFlag { get; set; }

        /// <summary>
        /// 载入工作簿：每个工作表按行、单元格的显示文字读入
        /// </summary>
        public void LoadExcel(string fileName)
        {
            // Replaced before the file check, so a missing file leaves both lists empty while
            // ViewWorksheetIndex and _viewWorksheetRowCount keep their old values.
            AllWorksheets = new List<ExcelWorksheet>();
            if (!File.Exists(fileName))
            {
                Worksheets = AllWorksheets;
                return;
            }
            IWorkbook workbook;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                workbook = WorkbookFactory.Create(stream);
            }
            // DataFormatter gives the text a cell displays, so numbers and dates arrive as
            // formatted strings rather than raw values.
            DataFormatter formatter = new DataFormatter();
            for (int s = 0; s < workbook.NumberOfSheets; s++)
            {
                ISheet sheet = workbook.GetSheetAt(s);
                ExcelWorksheet worksheet = new ExcelWorksheet { Name = sheet.SheetName };
                // Every index up to LastRowNum gets an entry, even rows where GetRow returns null,
                // so Rows[i] is always physical row i; e.g. data only in rows 0 and 3 still gives
                // 4 entries, with rows 1 and 2 empty. WriteValue relies on this.
                for (int r = 0; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    ExcelWorksheetRow wsRow = new ExcelWorksheetRow { PhysicalRowIndex = r };
                    if (row != null)
                    {
                        // LastCellNum is one past the last cell, and missing cells are stored as
                        // null-text cells, so list positions equal column indexes.
                        for (int c = 0; c < row.LastCellNum; c++)
                        {
                            ICell cell = row.GetCell(c);
                            string text = cell == null ? null : formatter.FormatCellValue(cell);
                            wsRow.Cells.Add(new ExcelWorksheetCell(text));
                        }
                    }
                    if (wsRow.Cells.Count > worksheet.NumberOfCells)
                        worksheet.NumberOfCells = wsRow.Cells.Count;
                    worksheet.Rows.Add(wsRow);
                }
                worksheet.LastRow = sheet.LastRowNum;
                AllWorksheets.Add(worksheet);
            }
            // Worksheets is set to the same list instance, not a copy, so a change to one shows in
            // the other.
            Worksheets = AllWorksheets;
            ViewWorksheetIndex = 0;
            _viewWorksheetRowCount = 0;
        }

        /// <summary>
        /// 按显示的工作表的首个非空行建映射表：每列一行，Match 为该列表头文字，Name 待选
        /// </summary>
        public void LoadConfig()
        {
            DataTable table = NewMappingTable();
            if (AllWorksheets.Count > ViewWorksheetIndex)
            {
                ExcelWorksheet worksheet = AllWorksheets[ViewWorksheetIndex];
                foreach (ExcelWorksheetRow row in worksheet.Rows)
                {
                    // Rows whose cells all have null or empty text are skipped; a cell holding
                    // only spaces counts as content, so such a row can become the header row.
                    if (row.Cells.TrueForAll(c => c.GetValue == null))
                        continue;
                    // One mapping row is made per cell of the header row, blank cells included;
                    // their Match is empty.
                    for (int c = 0; c < row.Cells.Count; c++)
                    {
                        DataRow dr = table.NewRow();
                        dr["Match"] = row.Cells[c].Value.ToPlainText().Trim();
                        dr["ColName"] = dr["Match"];
                        dr["ColIndex"] = c;
                        // RowIndex points to the row just below the header, and because Rows index
                        // equals physical row, WriteValue reads the first data row. Example: a
                        // header at physical row 2 gives RowIndex 3 and _viewWorksheetRowCount 3.
                        dr["RowIndex"] = row.PhysicalRowIndex + 1;
                        dr["SheetName"] = worksheet.Name;
                        dr["id"] = c;
                        table.Rows.Add(dr);
                    }
                    _viewWorksheetRowCount = row.PhysicalRowIndex + 1;
                    // Only the first non-blank row is used.
                    break;
                }
            }
            // The table is bound even when empty, which happens when the index is past the loaded
            // sheets or every row is blank; Name is left DBNull for the user to fill.
            DataSource = table;
        }

        /// <summary>
        /// 映射表的列
        /// </summary>
        public static DataTable NewMappingTable()
        {
            DataTable table = new DataTable("Mapping");
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("SheetName", typeof(string));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("ColName", typeof(string));
            table.Columns.Add("ColIndex", typeof(int));
            table.Columns.Add("RowIndex", typeof(int));
            table.Columns.Add("ValueText", typeof(string));
            table.Columns.Add("Match", typeof(string));
            return table;
        }

        /// <summary>
        /// 模板：模板名对应的映射（Name 与 Match），保存后下次可按名取回
        /// </summary>
        public static readonly Dictionary<string, DataTable> Templetes = new Dictionary<string, DataTable>();

        /// <summary>
        /// 把当前映射表存为模板名 templeteName 的模板
        /// </summary>
        public void SaveTemplete(string templeteName, List<ExcelWorksheet> worksheets)
        {
            DataTable table = base.DataSource as DataTable;
            if (table == null || string.IsNullOrEmpty(templeteName))
                return;
            // A copy is stored so later edits to the bound table do not change the template; a
            // template of the same name is replaced.
            Templetes[templeteName] = table.Copy();
        }

        /// <summary>
        /// 取值范围：表头以下各行
        /// </summary>
        public void DRange()
        {
            // Caps the header row count at the sheet's row count; e.g. 10 with a 6-row sheet
            // becomes 6.
            if (AllWorksheets.Count > ViewWorksheetIndex && _viewWorksheetRowCount > AllWorksheets[ViewWorksheetIndex].Rows.Count)
                _viewWorksheetRowCount = AllWorksheets[ViewWorksheetIndex].Rows.Count;
        }

        /// <summary>
        /// 重新读入文件 fileName 的数值
        /// </summary>
        public void GetNumber(string fileName)
        {
            // LoadExcel resets both values to 0 after a successful load, so they are saved first
            // and restored afterwards; a sheet index past the new workbook's sheets falls back to
            // 0.
            int index = ViewWorksheetIndex;
            int rowCount = _viewWorksheetRowCount;
            LoadExcel(fileName);
            ViewWorksheetIndex = index < AllWorksheets.Count ? index : 0;
            _viewWorksheetRowCount = rowCount;
        }

        /// <summary>
        /// 重画单元格（匹配的单元格标红）
        /// </summary>
        public void ShowDirtyCell()
        {
            Invalidate();
        }

        /// <summary>
        /// 映射表每行的 ValueText 取工作表中其 RowIndex/ColIndex 单元格的文字
        /// </summary>
        public void WriteValue(ExcelWorksheet worksheet)
        {
            DataTable table = base.DataSource as DataTable;
            if (table == null || worksheet == null)
                return;
            foreach (DataRow dr in table.Rows)
            {
                // DBNull positions become -1 and are skipped, as is any row or column outside the
                // sheet, leaving ValueText in those rows unchanged.
                int row = dr["RowIndex"] == System.DBNull.Value ? -1 : System.Convert.ToInt32(dr["RowIndex"]);
                int col = dr["ColIndex"] == System.DBNull.Value ? -1 : System.Convert.ToInt32(dr["ColIndex"]);
                if (row < 0 || row >= worksheet.Rows.Count || col < 0 || col >= worksheet.Rows[row].Cells.Count)
                    continue;
                // The given worksheet is used for every mapping row, without reading SheetName;
                // null cell text becomes an empty string through ToPlainText.
                dr["ValueText"] = worksheet.Rows[row].Cells[col].Value.ToPlainText().Trim();
            }
        }
    }

    /// <summary>
    /// 载入的工作表
    /// </summary>
    public class ExcelWorksheet
    {
        public string Name { get; set; }

        public List<ExcelWorksheetRow> Rows { get; } = new List<ExcelWorksheetRow>();

        /// <summary>
        /// 最宽一行的单元格数
        /// </summary>
        public int NumberOfCells { get; set; }

        /// <summary>
        /// 最后一行的行号
        /// </summary>
        public int LastRow { get; set; }
    }

    /// <summary>
    /// 工作表的一行
    /// </summary>
    public class ExcelWorksheetRow
    {
        public int PhysicalRowIndex { get; set; }

        public List<ExcelWorksheetCell> Cells { get; } = new List<ExcelWorksheetCell>();
    }

    /// <summary>
    /// 工作表的单元格：GetValue 在单元格为空时为空，Value 总有值
    /// </summary>
    public class ExcelWorksheetCell
    {
        public ExcelWorksheetCell(string text)
        {
            Value = new ExcelCellValue(text);
        }

        public ExcelCellValue Value { get; }

        public ExcelCellValue GetValue
        {
            // Null and empty text both give null; text made only of spaces is returned as a value.
            get { return string.IsNullOrEmpty(Value.Text) ? null : Value; }
        }
    }

    /// <summary>
    /// 单元格的值
    /// </summary>
    public class ExcelCellValue
    {
        public ExcelCellValue(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public string ToPlainText()
        {
            // Never returns null, so callers can call Trim on the result directly.
            return Text ?? string.Empty;
        }
    }
}
