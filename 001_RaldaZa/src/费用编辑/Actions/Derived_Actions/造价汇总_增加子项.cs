/*
 * Adds a child fee under the current fee row through the view's DataCollection, after clearing the
 * sort. A current row is required, and material rows (CJLX "2") are refused with a message. The
 * new fee gets CJLX "0" and is passed to Added.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;

namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.造价汇总_增加子项")]
    public partial class 造价汇总_增加子项 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var doc = GetFirstDocumentAsT(workspace);
            if (doc == null) return null;
            var datacenter = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc);
            var fyCollection = datacenter.FyCollection;
            Doc.cxTreeListRoot.TreeList.View.ClearSort();
            FyItem newFyItem = null;
            TreeListNode currentNode = Doc.CurrentNode;

            if (currentNode == null)
            {
                MessageBox.Show("需要先选中一节点！");
                return null;
            }
            //当前节点不为空时
            FyItem selectedItem = currentNode.Tag as FyItem;
            if (selectedItem.FindInAttExtention("CJLX") == "2")//如果所选节点为素材节点；
            {
                MessageBox.Show("插入素材节点的子节点！");
                return null;
            }

            // The selected fee is passed as the argument to DataCollection.Insert, so the new fee
            // is placed relative to it rather than in fyCollection.
            newFyItem = Doc.cxTreeListRoot.DataCollection.Insert(selectedItem);
            newFyItem.SetPropValue("CJLX", "0");
            return Added(newFyItem);
        }
    }
}
