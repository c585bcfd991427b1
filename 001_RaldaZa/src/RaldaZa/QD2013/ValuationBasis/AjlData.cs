using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// 共享数据表：从 Excel 工作簿读出一张表
    /// </summary>
    public class AjlData
    {
        /// <summary>
        /// 工作簿 fileName 中名为 sheetName 的表，每行一行（列按该表最宽的行）；
        /// 文件或表不存在、读不了时得 null，原因在 excError 中。
        /// </summary>
        public DataTable ShareXhTable(string fileName, string sheetName, out Exception excError)
        {
            excError = null;
            try
            {
                IWorkbook workbook;
                using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    if (Path.GetExtension(fileName).ToUpper() == ".XLS")
                        workbook = new HSSFWorkbook(file);
                    else
                        workbook = new XSSFWorkbook(file);
                }
                ISheet sheet = workbook.GetSheet(sheetName);
                if (sheet == null)
                    return null;
                DataTable table = new DataTable(sheetName);
                for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                        continue;
                    while (table.Columns.Count < row.LastCellNum)
                        table.Columns.Add();
                    DataRow dataRow = table.NewRow();
                    for (int j = 0; j < row.LastCellNum; j++)
                    {
                        ICell cell = row.GetCell(j);
                        dataRow[j] = cell == null ? string.Empty : cell.ToString();
                    }
                    table.Rows.Add(dataRow);
                }
                return table;
            }
            catch (Exception ex)
            {
                excError = ex;
                return null;
            }
        }
    }
}
