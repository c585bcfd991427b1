using System.Collections.Generic;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Helps
{
    /// <summary>
    /// Groups a catalog with its rows, matched rows and spreadsheet rows; StartRowIndex is kept
    /// with them.
    /// </summary>
    public class NodeData
    {
        public bool Checked { get; set; }
        public GcCatalog Cata { get; set; }
        public List<RowData> MachedRowDatas { get; set; }
        public List<RowData> RowDatas { get; set; }
        public List<CDataRow> ExcelDatas { get; set; }
        public int StartRowIndex { get; set; }
    }
    /// <summary>
    /// Links one item to a spreadsheet row and its matches.
    /// </summary>
    public class RowData
    {
        public bool Checked { get; set; }
        public XmItem FxColumnData { get; set; }
        public CDataRow ExcelColumnData { get; set; }
        public List<CDataRow> MatchedExcelData { get; set; }
        /// <summary>
        /// The kind of file the row's materials come from (matched against CDataRow.FileName_Row).
        /// </summary>
        public string FileType { get; set; }
        /// <summary>
        /// The row's own values, in the order of the fields shown beside them.
        /// </summary>
        public List<string> Values { get; set; }
        /// <summary>
        /// The item chosen for the row in the ration-update window.
        /// </summary>
        public XmItem selData { get; set; }
        /// <summary>
        /// How the row was matched (对象匹配:...).
        /// </summary>
        public string fieldMatchs { get; set; }
        public int index { get; set; }
        public string 字符 { get; set; }
        public string 数量 { get; set; }
        public string 编号 { get; set; }
    }
}
