using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Finds a report of a report group (BuilderSearchResult) and gives its builder
    /// (OutReportBuilder), which writes the report as an Excel workbook.
    /// </summary>
    public class IReadDatabaseCommon
    {
        public FjdzReportBuilder OutReportBuilder { get; private set; }

        /// <summary>
        /// Takes the report named in the group; its rows are the budget data gathered last.
        /// </summary>
        public void BuilderSearchResult(string group, string report)
        {
            OutReportBuilder = new FjdzReportBuilder(group, report, MainSystemWorkspace.Gathered(LastFileName));
        }

        /// <summary>
        /// The project file whose data the reports show (the one gathered last).
        /// </summary>
        internal static string LastFileName { get; set; }
    }

    /// <summary>
    /// Writes one report (title, then the rows of its data) as an Excel (xls) workbook.
    /// </summary>
    public class FjdzReportBuilder
    {
        private readonly DataSet data;

        public FjdzReportBuilder(string group, string report, DataSet data)
        {
            Group = group;
            Report = report;
            this.data = data;
            ParameterCollection = new Dictionary<string, object>();
        }

        public string Group { get; private set; }

        public string Report { get; private set; }

        public Dictionary<string, object> ParameterCollection { get; private set; }

        public MemoryStream ExportXlsStream(Dictionary<string, object> parameters)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(Report);
            sheet.CreateRow(0).CreateCell(0).SetCellValue(Group + " " + Report);
            int r = 1;
            foreach (var p in parameters)
            {
                IRow row = sheet.CreateRow(r++);
                row.CreateCell(0).SetCellValue(p.Key);
                row.CreateCell(1).SetCellValue(System.Convert.ToString(p.Value));
            }
            if (data != null && data.Tables.Count > 0)
            {
                DataTable table = data.Tables[0];
                IRow head = sheet.CreateRow(r++);
                for (int c = 0; c < table.Columns.Count; c++)
                    head.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
                foreach (DataRow dr in table.Rows)
                {
                    IRow row = sheet.CreateRow(r++);
                    for (int c = 0; c < table.Columns.Count; c++)
                        row.CreateCell(c).SetCellValue(System.Convert.ToString(dr[c]));
                }
            }
            MemoryStream stream = new MemoryStream();
            book.Write(stream);
            stream.Position = 0;
            return stream;
        }
    }
}
