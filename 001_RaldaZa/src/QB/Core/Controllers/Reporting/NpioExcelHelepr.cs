using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using QB.Core.DataModels;

namespace QB.Core.Controllers.Reporting
{
    /// <summary>
    /// Writes report lines to an NPOI sheet: a title row, then per line its report, bidder,
    /// result, reason and basis.
    /// </summary>
    public static class NpioExcelHelepr
    {
        public static void ExporttoExcel(IEnumerable<ReportItem> items, ISheet sheet)
        {
            string[] titles = { "评审项", "投标人", "结果", "原因", "依据" };
            IRow title = sheet.CreateRow(0);
            for (int i = 0; i < titles.Length; i++)
            {
                title.CreateCell(i).SetCellValue(titles[i]);
            }
            int rowIndex = 1;
            foreach (ReportItem item in items)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue(item.ReportName ?? item.EvaluationName ?? "");
                row.CreateCell(1).SetCellValue(item.BidderName ?? (item.Bidder == null ? "" : item.Bidder.Name));
                row.CreateCell(2).SetCellValue(item.IsValid ? "合格" : "不合格");
                row.CreateCell(3).SetCellValue(item.Reason ?? "");
                row.CreateCell(4).SetCellValue(item.According ?? "");
            }
        }

        /// <summary>
        /// Writes the workbook to the file.
        /// </summary>
        public static void SaveAs(this IWorkbook workbook, string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }
    }
}
