/*
 * Extension helpers over the DevExpress spreadsheet model for reading imported sheets. They find a
 * row-marker prefix in a cell's text, find the cell that holds a merged area's value, read display
 * text, check that a worksheet still belongs to its workbook by name, and walk a row's cells
 * across the sheet's used width.
 */
using DevExpress.Spreadsheet;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 表格对象的辅助方法(单元格、行、工作表)
    /// </summary>
    public static class SpreadsheetExtensions
    {
        /// <summary>
        /// 可识别的标识(即 FrmExcelView 的 HeaderIdent、CatalogIdent、ContinueIdent、InvalidDataIdent、FbxjIdent)及行识别的 清单、定额,
        /// 单元格的值以其开头时即为该行的标识
        /// </summary>
        private static readonly string[] Idents = { "标题", "目录", "续前项", "无效数据", "分部小计", "清单", "定额" };

        /// <summary>
        /// 单元格的值以某标识开头时返回该标识,否则返回空串
        /// </summary>
        public static string GetVaueStartHasIdent(this Cell cell)
        {
            // The display text is trimmed first, so leading spaces do not hide an ident, and a
            // cell holding only spaces returns the empty string.
            var text = cell.GetText().Trim();
            if (string.IsNullOrEmpty(text)) return string.Empty;
            // Idents are tried in array order and the first prefix match wins: "清单1" gives "清单",
            // and "续前项目" gives "续前项".
            return Idents.FirstOrDefault(ident => text.StartsWith(ident)) ?? string.Empty;
        }

        /// <summary>
        /// 存放该单元格值的单元格:在合并区域中为区域的左上单元格;值为空时返回 null
        /// </summary>
        public static Cell GetValEntry(this Cell cell)
        {
            // Only the top-left cell of a merged area holds its value, so the value is read there.
            var entry = cell.GetMergedRange().FirstCell;
            return entry.Value.IsEmpty ? null : entry;
        }

        /// <summary>
        /// 单元格显示的文本,空单元格为空串
        /// </summary>
        public static string GetText(this Cell cell)
        {
            return cell.DisplayText ?? string.Empty;
        }

        /// <summary>
        /// 工作表是否仍在其工作簿中(未被删除)
        /// </summary>
        public static bool GetExists(this Worksheet sheet)
        {
            // Names are compared, not references, so any sheet of that name in the workbook counts
            // as present.
            return sheet.Workbook != null && sheet.Workbook.Worksheets.Any(q => q.Name == sheet.Name);
        }

        /// <summary>
        /// 行中从第一列到已用区域最右列的单元格
        /// </summary>
        public static IEnumerable<Cell> GetEnumerable(this Row row)
        {
            var usedRange = row.Worksheet.GetUsedRange();
            // Columns always start at 0 and run to the sheet-wide right edge of the used range,
            // not to this row's last filled cell. Cells beyond a row's data come back empty, and
            // the used range is read only when enumeration starts.
            for (int column = 0; column <= usedRange.RightColumnIndex; column++)
            {
                yield return row[column];
            }
        }
    }
}
