/*
 * Pairs one analysis item with its Excel line and with the Excel rows matched to it, plus a
 * checked flag; it only stores these values and computes nothing.
 */
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    /// <summary>
    /// 定义数据行
    /// </summary>
    public class RowData
    {
        private bool _checked;
        private XmItem _fxColumnData;
        private CDataRow _excelColumnData;
        /// <summary>
        /// Backs MatchedExcelData. ExcelMaterialData工程量 binds this list in its matched view and
        /// replaces it with a one-row list when the user double-clicks a candidate.
        /// </summary>
        private List<CDataRow> _matchExcelData;

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }
        /// <summary>
        /// 分析数据行
        /// </summary>
        public XmItem FxColumnData
        {
            get { return _fxColumnData; }
            set { _fxColumnData = value; }
        }

        /// <summary>
        /// Excel行
        /// </summary>
        public CDataRow ExcelColumnData
        {
            get { return _excelColumnData; }
            set { _excelColumnData = value; }
        }

        /// <summary>
        /// 工料文件中查询结果
        /// </summary>
        public List<CDataRow> MatchedExcelData
        {
            get { return _matchExcelData; }
            set { _matchExcelData = value; }
        }
    }
}
