using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// The bill page's (清单核对) work on its comparison tree: the results it shows, what 确定 applies.
    /// </summary>
    public abstract class AdjustQDMethods : ControllerBase
    {
        protected readonly TreeList treeList;
        protected readonly string viewName;
        private bool _showAll;

        protected AdjustQDMethods(IDocumentWorkspace workspace, TreeList treeList, string viewName)
            : base(workspace)
        {
            this.treeList = treeList;
            this.viewName = viewName;
        }

        public override TreeList GetTreeList()
        {
            return treeList;
        }

        public override string AdjustTypeName()
        {
            return "清单核对";
        }

        /// <summary>
        /// The rows of the comparison the tree shows.
        /// </summary>
        public List<QdItemCompareResult> GetQdResults()
        {
            var results = new List<QdItemCompareResult>();
            if (treeList == null) return results;
            foreach (TreeListNode node in treeList.Nodes)
                Collect(node, results);
            return results;
        }

        private static void Collect(TreeListNode node, List<QdItemCompareResult> results)
        {
            var result = node.Tag as QdItemCompareResult;
            if (result != null) results.Add(result);
            foreach (TreeListNode child in node.Nodes)
                Collect(child, results);
        }

        public void BtnOKExecute(DateTime dt, bool showAll, bool recordMemento)
        {
            BtnOK(showAll, recordMemento);
        }

        public void HelpForAdjustQd(TreeListNode node)
        {
        }

        public void SetShowAll()
        {
            _showAll = !_showAll;
            RefreshData(_showAll);
        }

        private Model.Document _kzjDocument;
        private List<QdItemCompareResult> _rows;

        /// <summary>
        /// The check file (.kzjxml) the rows are compared with; null for none.
        /// </summary>
        public Model.Document KzjDocument { get { return _kzjDocument; } }

        /// <summary>
        /// Compares with another check file: the rows are made again at the next look.
        /// </summary>
        public override void ResetKzjFile(Model.Document kzjdoc, bool kzjFileADWQF)
        {
            _kzjDocument = kzjdoc;
            _rows = null;
        }

        public override void RefreshData(bool showAll)
        {
            _rows = null;
        }

        /// <summary>
        /// The comparison rows: each bill item of the project (the items straight under its
        /// catalogs) with the check file's bill item of the same code; then the check file's items
        /// the project lacks. A row's target price (调整后综合单价) starts at the check file's unit
        /// price, or at the item's own without a check file.
        /// </summary>
        public List<QdItemCompareResult> GetRows()
        {
            if (_rows != null) return _rows;
            _rows = new List<QdItemCompareResult>();
            var own = workspace.Document == null ? new List<Model.XmItem>() : workspace.Document.Xms.Where(x => !(x.Parent is Model.XmItem)).ToList();
            var check = _kzjDocument == null ? new List<Model.XmItem>() : _kzjDocument.Xms.Where(x => !(x.Parent is Model.XmItem)).ToList();
            foreach (var item in own)
            {
                var pair = check.FirstOrDefault(x => x.BH == item.BH);
                var row = new QdItemCompareResult(item, pair);
                row.编码 = item.BH;
                if (_kzjDocument == null)
                    row.ResultType = QdItemCompareResultTypes.BladeQDNotCompared;
                else if (pair == null)
                    row.ResultType = QdItemCompareResultTypes.BladeQDInvalid;
                else if (System.Math.Abs(pair.SL - item.SL) > 1e-6)
                    row.ResultType = QdItemCompareResultTypes.BladeQDItemQuantities;
                else if (System.Math.Abs(pair.DJ - item.DJ) > 1e-6)
                    row.ResultType = QdItemCompareResultTypes.BladeQDItemPrice;
                else
                    row.ResultType = QdItemCompareResultTypes.BladeQDEqual;
                row.SetBool("是否采用", false);
                row.SetDecimal("调整后综合单价", (decimal)(pair != null ? pair.DJ : item.DJ));
                _rows.Add(row);
            }
            foreach (var item in check.Where(x => own.All(o => o.BH != x.BH)))
            {
                var row = new QdItemCompareResult(null, item) { ResultType = QdItemCompareResultTypes.BladeQDMissing };
                row.编码 = item.BH;
                _rows.Add(row);
            }
            return _rows;
        }
    }
}
