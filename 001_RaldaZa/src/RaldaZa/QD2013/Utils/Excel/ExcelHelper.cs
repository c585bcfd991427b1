/*
 * Helpers for Excel imports through NPOI. One takes the leading segment of a dotted serial number.
 * One reads every sheet into a DataSet of text, with the first row as column names and unreadable
 * files as null. One opens a workbook and lets failures throw.
 */
namespace RaldaZa.QD2013.Utils.Excel
{
    /// <summary>
    /// Excel 导入行的序号
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// 序号所属的业务目录：序号的第一段（如 2.1.3 属于 2）；没有序号时为空
        /// </summary>
        public static string GetBtTypeFromSerialNum(string serialNum)
        {
            if (string.IsNullOrWhiteSpace(serialNum))
                return string.Empty;
            // Surrounding spaces are trimmed first: " 3.4 " gives "3", and "7" without a dot gives
            // "7".
            return serialNum.Trim().Split('.')[0];
        }

        /// <summary>
        /// The workbook at path as a data set: a table a sheet, its first row the column names and
        /// each further row a row of text; null when the file can't be read as a workbook.
        /// </summary>
        public static System.Data.DataSet ReadExcelHeavy(string path)
        {
            try
            {
                NPOI.SS.UserModel.IWorkbook workbook;
                // Create reads the whole workbook, so it stays usable after the stream is closed.
                using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    workbook = NPOI.SS.UserModel.WorkbookFactory.Create(stream);
                }
                System.Data.DataSet dataSet = new System.Data.DataSet();
                for (int i = 0; i < workbook.NumberOfSheets; i++)
                {
                    NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(i);
                    System.Data.DataTable table = dataSet.Tables.Add(sheet.SheetName);
                    // A sheet without a header row still adds an empty table, which keeps the
                    // tables in sheet order.
                    NPOI.SS.UserModel.IRow header = sheet.GetRow(sheet.FirstRowNum);
                    if (header == null)
                        continue;
                    // LastCellNum is one past the last cell index, so c covers every header cell
                    // and a gap gives an empty name.
                    for (int c = 0; c < header.LastCellNum; c++)
                    {
                        NPOI.SS.UserModel.ICell cell = header.GetCell(c);
                        string name = cell == null ? string.Empty : cell.ToString();
                        // Blank or repeated names (compared ignoring case) become "列" plus the
                        // index: headers "Name" and "name" in columns 0 and 3 give "Name" and
                        // "列3".
                        table.Columns.Add(string.IsNullOrEmpty(name) || table.Columns.Contains(name) ? "列" + c : name);
                    }
                    // Missing rows are skipped rather than added as empty rows.
                    for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                    {
                        NPOI.SS.UserModel.IRow row = sheet.GetRow(r);
                        if (row == null)
                            continue;
                        System.Data.DataRow dataRow = table.NewRow();
                        // Only as many cells as there are header columns are read, so cells beyond
                        // the header's width are dropped.
                        for (int c = 0; c < table.Columns.Count; c++)
                        {
                            NPOI.SS.UserModel.ICell cell = row.GetCell(c);
                            dataRow[c] = cell == null ? string.Empty : cell.ToString();
                        }
                        table.Rows.Add(dataRow);
                    }
                }
                return dataSet;
            }
            catch (System.Exception)
            {
                // Any failure, such as a missing or locked file or a non-workbook format, yields
                // null rather than an exception.
                return null;
            }
        }

        /// <summary>
        /// 打开工作簿（xls 或 xlsx）
        /// </summary>
        public static NPOI.SS.UserModel.IWorkbook LoadWorkbook(string path)
        {
            // Unlike ReadExcelHeavy, open and parse errors propagate to the caller.
            using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                return NPOI.SS.UserModel.WorkbookFactory.Create(stream);
            }
        }
    }
}
