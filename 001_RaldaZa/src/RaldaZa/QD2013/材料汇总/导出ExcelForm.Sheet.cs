/*
 * Writes the export sheet for the material tree. InitHeader must run first: it writes row 0 and
 * keeps the sheet for SetColumnWidth. SetTab then appends one row per node, with column 0 holding
 * the level and the values from column 1 onward. SetStyle turns numeric cells into numbers, and
 * SetColumnWidth sizes each column from the finished content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RaldaZa.UIControl;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 导出 Excel 的表头、各行与列宽：第 0 列为行的层级标记，其后为树的各可见列
    /// </summary>
    public partial class 导出ExcelForm
    {
        private ISheet _sheet;

        private static int GetMaxLevel(List<cxTreeListNode> nodes)
        {
            // Levels start at 0, so nodes at levels 0, 1 and 2 give 3; an empty list gives 0.
            return nodes.Count == 0 ? 0 : nodes.Max(n => n.Node.Level) + 1;
        }

        private static int GetDepth(List<ColumnInfo> infos)
        {
            // Unlike GetMaxLevel, this returns the highest level itself, and 0 for an empty list.
            return infos.Count == 0 ? 0 : infos.Max(i => i.Level);
        }

        private static IEnumerable<MyColumn> Leaves(IEnumerable<MyColumn> columns)
        {
            // Flattens depth first in order, so a group A with children B and C, followed by D,
            // gives B, C, D.
            return columns.SelectMany(c => c.Columns.Count == 0 ? new[] { c } : Leaves(c.Columns));
        }

        /// <summary>
        /// 第 0 行为表头：设置的各末级列名（没有设置时为树的各可见列标题）；第 1 行起为数据
        /// </summary>
        private void InitHeader(List<ColumnInfo> infos, ISheet sheet, HSSFWorkbook book, List<MyColumn> columns)
        {
            // The sheet is kept so that SetColumnWidth sizes the same sheet instead of falling
            // back to the first one.
            this._sheet = sheet;
            // Configured columns take precedence; otherwise the tree's visible columns are used,
            // in on-screen order.
            List<string> captions = columns != null && columns.Count > 0
                ? Leaves(columns).Select(c => c.Name).ToList()
                : this.CurTreeList.VisibleColumns.Cast<TreeListColumn>().OrderBy(c => c.VisibleIndex).Select(c => c.Caption).ToList();
            ICellStyle headStyle = this.getHeadCellStyle(book);
            IRow row = sheet.CreateRow(0);
            // Column 0 is left blank in the header because it holds each data row's level.
            row.CreateCell(0).SetCellValue(string.Empty);
            for (int i = 0; i < captions.Count; i++)
            {
                ICell cell = row.CreateCell(i + 1);
                cell.SetCellValue(captions[i]);
                cell.CellStyle = headStyle;
            }
        }

        /// <summary>
        /// 把一行接在表尾：第 0 列为层级（从 1 起），第一列的文字按层级缩进（共 depth 级）
        /// </summary>
        private void SetTab(ISheet sheet, ColumnInfo info, int depth, int index, HSSFWorkbook book, List<MyColumn> columns)
        {
            // With the header at row 0, the first appended row lands at 1 and each later row goes
            // directly below the previous one.
            IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
            // Tree levels start at 0, so a top-level node is written as "1".
            row.CreateCell(0).SetCellValue((info.Level + 1).ToString());
            for (int i = 0; i < info.Values.Count; i++)
            {
                string text = info.Values[i] ?? string.Empty;
                // Indentation is two spaces per level, capped at depth; for example, level 2 with
                // depth 3 gets four spaces.
                if (i == 0) text = new string(' ', 2 * Math.Min(info.Level, depth)) + text;
                row.CreateCell(i + 1).SetCellValue(text);
            }
        }

        /// <summary>
        /// 各列宽按该列最长文字（中文按两个字符计），至多 255 个字符
        /// </summary>
        private void SetColumnWidth(HSSFWorkbook book)
        {
            // When InitHeader has not run, the first sheet of the workbook is used.
            ISheet sheet = this._sheet ?? book.GetSheetAt(0);
            IRow head = sheet.GetRow(0);
            if (head == null) return;
            // Column 0 keeps its default width; LastCellNum is one past the last cell index.
            for (int col = 1; col < head.LastCellNum; col++)
            {
                int width = 4;
                for (int r = 0; r <= sheet.LastRowNum; r++)
                {
                    ICell cell = sheet.GetRow(r) == null ? null : sheet.GetRow(r).GetCell(col);
                    if (cell == null) continue;
                    // Characters above 127 count as 2, so "材料A" measures 5 and, with the padding
                    // of 2, gives width 7.
                    int length = cell.ToString().Sum(c => c > 127 ? 2 : 1);
                    width = Math.Max(width, length + 2);
                }
                // Widths are in 1/256 of a character, and 255 characters is the largest width the
                // sheet accepts.
                sheet.SetColumnWidth(col, Math.Min(width, 255) * 256);
            }
        }

        /// <summary>
        /// 数值单元格：能读为数的写成数，靠设置的对齐（默认靠右），两位小数；返回 1。不能读为数的不动，返回 0
        /// </summary>
        private int SetStyle(MyColumn myColumn, ICell cell, string value)
        {
            double number;
            // Text that does not parse under the current culture stays as text and counts 0.
            if (!double.TryParse(value, out number)) return 0;
            cell.SetCellValue(number);
            IWorkbook book = cell.Sheet.Workbook;
            // A new style is cloned from the cell's current one, so the font and borders are kept
            // and other cells sharing that style are unchanged.
            ICellStyle style = book.CreateCellStyle();
            style.CloneStyleFrom(cell.CellStyle);
            // Only an alignment of exactly "居中" centres the cell; any other value, or no column,
            // aligns right.
            style.Alignment = myColumn == null || myColumn.ColunmAlign != "居中" ? HorizontalAlignment.Right : HorizontalAlignment.Center;
            style.DataFormat = book.CreateDataFormat().GetFormat("0.00");
            cell.CellStyle = style;
            return 1;
        }
    }
}
