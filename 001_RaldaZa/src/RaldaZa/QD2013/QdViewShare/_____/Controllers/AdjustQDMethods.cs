using System;
using System.Collections.Generic;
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
    }
}
