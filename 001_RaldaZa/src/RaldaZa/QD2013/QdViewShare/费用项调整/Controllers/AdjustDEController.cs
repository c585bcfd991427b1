using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using System.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// Controller for the quota view. Both result hooks are overridden with empty bodies, so
    /// calling them on this controller changes nothing.
    /// </summary>
    public class AdjustDEController : AdjustDEMethods
    {


        /// <summary>
        /// 允许获取成绩.
        /// </summary>
        /// <param name="_allowGetResults"></param>
        public override void AllowGetResults(bool _allowGetResults)
        {

        }


        /// <summary>
        /// 获取成绩
        /// </summary>
        public override void GetResults()
        {

        }

        public AdjustDEController(IDocumentWorkspace workspace)
            : base(workspace)
        {
        }

        /// <summary>
        /// Whether the page's rows have been compared and their results taken (GetResults).
        /// </summary>
        public bool DoneCompare { get; private set; }

        private List<QdItemCompareResult> _results = new List<QdItemCompareResult>();

        /// <summary>
        /// The results the page's rows gave, as taken when the comparison was done.
        /// </summary>
        public IList<QdItemCompareResult> Results { get { return _results; } }

        /// <summary>
        /// Takes the page's rows as the results of the comparison.
        /// </summary>
        public void GetResults(List<QdItemCompareResult> results)
        {
            _results = results ?? new List<QdItemCompareResult>();
            DoneCompare = true;
        }

        /// <summary>
        /// Keeps the rows' quantities and prices (调整后工程量, 调整后综合单价) as they now stand for the
        /// results taken before.
        /// </summary>
        public void UseOldCxZs(List<QdItemCompareResult> results)
        {
            if (results == null) return;
            foreach (QdItemCompareResult row in results)
            {
                QdItemCompareResult old = _results.FirstOrDefault(r => r.编码 == row.编码 && Equals(r.GetNamedValue("序号"), row.GetNamedValue("序号")));
                if (old == null) continue;
                old.SetDecimal("调整后工程量", System.Convert.ToDecimal(row.GetNamedValue("调整后工程量") ?? 0m));
                old.SetDecimal("调整后综合单价", System.Convert.ToDecimal(row.GetNamedValue("调整后综合单价") ?? 0m));
            }
        }
    }
}
