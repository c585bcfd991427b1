// Stands in for the DevExpress library (the tree list's export to Excel): the called members only, written from the
// program's callers. Writes the visible columns and every node (tree order, first column indented by level) with NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList
    {
        /// <summary>Writes the tree list as an .xlsx file: a caption row, then a row per node.</summary>
        public void ExportToXlsx(string filePath)
        {
            List<TreeListColumn> shown = GetVisibleColumns();
            var workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(Name) ? "Sheet1" : Name);
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < shown.Count; c++) header.CreateCell(c).SetCellValue(shown[c].GetCaption());
            int rowIndex = 1;
            foreach (TreeListNode node in TreeListNodesIterator.All(nodes))
            {
                if (!node.Visible) continue;
                IRow row = sheet.CreateRow(rowIndex++);
                for (int c = 0; c < shown.Count; c++)
                {
                    ICell cell = row.CreateCell(c);
                    object value = GetNodeValue(node, shown[c]);
                    string text = GetDisplayText(node, shown[c]);
                    double number;
                    if (c > 0 && IsNumber(value) && double.TryParse(Convert.ToString(value), out number) && text == Convert.ToString(value)) cell.SetCellValue(number);
                    else cell.SetCellValue(c == 0 ? new string(' ', node.Level * 2) + text : text);
                }
            }
            for (int c = 0; c < shown.Count; c++) sheet.SetColumnWidth(c, Math.Min(255, Math.Max(8, shown[c].Width / 7)) * 256);
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write)) workbook.Write(stream);
        }
    }
}
