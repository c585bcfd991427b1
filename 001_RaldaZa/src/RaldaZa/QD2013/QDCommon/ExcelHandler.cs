using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Reads a workbook (.xls or .xlsx) into a data set: a table per sheet, its first row the
    /// column names, every cell as text.
    /// </summary>
    public static class ExcelHandler
    {
        public static DataSet CreateFromXls(string path)
        {
            DataSet ds = new DataSet();
            IWorkbook book;
            using (FileStream file = File.OpenRead(path))
                book = WorkbookFactory.Create(file);
            DataFormatter formatter = new DataFormatter();
            for (int n = 0; n < book.NumberOfSheets; n++)
            {
                ISheet sheet = book.GetSheetAt(n);
                DataTable table = new DataTable(sheet.SheetName);
                IRow head = sheet.GetRow(sheet.FirstRowNum);
                if (head != null)
                {
                    for (int c = 0; c < head.LastCellNum; c++)
                    {
                        ICell cell = head.GetCell(c);
                        string name = cell == null ? "" : formatter.FormatCellValue(cell);
                        table.Columns.Add(string.IsNullOrEmpty(name) || table.Columns.Contains(name) ? "列" + (c + 1) : name);
                    }
                    for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        if (row == null)
                            continue;
                        DataRow dr = table.NewRow();
                        for (int c = 0; c < table.Columns.Count; c++)
                        {
                            ICell cell = row.GetCell(c);
                            dr[c] = cell == null ? "" : formatter.FormatCellValue(cell);
                        }
                        table.Rows.Add(dr);
                    }
                }
                ds.Tables.Add(table);
            }
            return ds;
        }
    }

    /// <summary>
    /// The three-material (三材) fee grid's sample prices of the sub-item works.
    /// </summary>
    public class 三材费Grid_JsonService
    {
        private static readonly 三材费Grid_JsonService _singleton = new 三材费Grid_JsonService();

        public static 三材费Grid_JsonService Singleton
        {
            get { return _singleton; }
        }

        /// <summary>
        /// The three materials' prices of the sub-item works, by material code: the price of each
        /// line marked 三材 (the first one of a code).
        /// </summary>
        public Hashtable GetSamp3(IEnumerable<RaldaZa.QD2013.Model.Fxgc> fxgcs)
        {
            Hashtable prices = new Hashtable();
            foreach (RaldaZa.QD2013.Model.Fxgc fxgc in fxgcs)
                foreach (RaldaZa.QD2013.Model.HLItem line in fxgc.GetHlItems(true))
                    if (true.Equals(line.GetExtPropValue("三材")) && line.BH != null && !prices.ContainsKey(line.BH))
                        prices[line.BH] = line.DJ;
            return prices;
        }
    }
}
