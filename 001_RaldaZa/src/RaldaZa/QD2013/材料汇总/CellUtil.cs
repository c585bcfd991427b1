/*
 * Makes a new NPOI .xls workbook holding one named sheet and returns both through out parameters
 * for the caller to fill.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 新建一个只含一张表的 .xls 工作簿
    /// </summary>
    public static class CellUtil
    {
        public static void createSheetAndBook(string sheetName, out ISheet sheet, out HSSFWorkbook book)
        {
            book = new HSSFWorkbook();
            sheet = book.CreateSheet(sheetName);
        }
    }
}
