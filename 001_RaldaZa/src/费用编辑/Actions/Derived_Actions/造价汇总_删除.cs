/*
 * Deletes the current fee row from the fee table through Deleted, asking first when the row has
 * children. The view is reset before the checks, and a missing row shows a message. A row without
 * a FyItem parent is deleted straight away. Otherwise the row must be found in its parent's
 * FyItems, and BeginSort and EndSort bracket the confirmation and the delete.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;
using System.Windows.Forms;

namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.造价汇总_删除")]
    public class 造价汇总_删除 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // The view is reset before anything else: sort cleared, root value and filter removed,
            // XMBH hidden. Its rows are the table's: they are shown again after the delete (clearing
            // them first left no focused row to delete).
            Doc.cxTreeListRoot.TreeList.View.ClearSort();

            Doc.cxTreeListRoot.TreeList.View.RootValue = null;
            Doc.cxTreeListRoot.TreeList.View.FilterString = null;
            Doc.cxTreeListRoot.TreeList.View.Columns["XMBH"].Visible = false;

            var doc = GetFirstDocumentAsT(workspace);
            if (doc == null) return  null;
            var datacenter = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc);
            var fyCollection = datacenter.FyCollection;
            TreeListNode selectedNode = Doc.CurrentNode;
            if (selectedNode == null)
            {
                 MessageBox.Show("请选择要删除的节点！");
                 return null;
            }
            Doc.cxTreeListRoot.TreeList.View.BeginSort();
            // A top-level row has no FyItem parent, so it is deleted without the index check or
            // the question.
            var parentFyItem = selectedNode.ParentNode?.Tag as FyItem;
            if (parentFyItem == null)
                return Deleted(fyCollection, selectedNode);
            // The index only confirms that the row's fee is among the parent's fees; it is not
            // used further.
            var index = parentFyItem.FyItems.ToList().FindIndex(fyItem =>
            {
                return fyItem == (FyItem)selectedNode.Tag;
            });
            if (index == -1)
            {
                MessageBox.Show("出现异常，无法删除！");
                 return  null;
            }
            IHistoryMemento memento = null;
            // With children, the question warns that they will go too. Answering No ends the sort
            // and returns null.
            if (selectedNode.HasChildren)
            {
                DialogResult result
                    = MessageBox.Show("此造价汇总费已有下级费，通过此命令删除该费用，下级费也将随之删除，下级费可通过清单造价反算重新实现计算？", "提示",
                        MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    memento = Deleted(fyCollection, selectedNode);
                }
                else
                {
                    Doc.cxTreeListRoot.TreeList.View.EndSort();
                     return null;
                }
            }
            else
            {
                memento = Deleted(fyCollection, selectedNode);
            }
            // Both delete paths end the sort before returning Deleted's memento.
            Doc.cxTreeListRoot.TreeList.View.EndSort();
            return memento;
        }
    }
}
