/*
 * Adds a fee to the fee table inside TreeListOperationAction.ExecAdd, choosing where by the
 * current row and the user's answers. An empty table, or no current row, adds a top-level fee. A
 * material row (CJLX "2") can get a new material fee inserted from it that copies its FyList. Any
 * other row prompts the user: Yes adds at that row's level, No adds at top level. Sorting is
 * cleared first, and the result, possibly null, goes to Added.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using RaldaZa.UIControl;
using DevExpress.Utils;
using System;
using System.Linq;
using System.Windows.Forms;

namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.增加")]
    public partial class 增加 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecAdd(this, work =>
            {
                var doc = GetFirstDocumentAsT(workspace);
                if (doc == null) return null;
                var datacenter = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc);
                var fyCollection = datacenter.FyCollection;
                // Sorting is cleared before any insert.
                Doc.cxTreeListRoot.TreeList.View.ClearSort();
                FyItem newFyItem = null;

                //第2.1种情况：表格无任何费用时；；
                if (fyCollection.Count <= 0)
                {
                    newFyItem = fyCollection.Insert();
                    return Added(newFyItem);
                }

                var currentNode = Doc.CurrentNode;

                if (currentNode == null)
                {
                    newFyItem = fyCollection.Insert();
                }
                else//当前节点不为空时
                {
                    var selectedItem = currentNode.Tag as FyItem;
                    if (selectedItem == null)
                    {
                        // The answer to the AbortRetryIgnore box is not read. The view is reset,
                        // its rows cleared, and null is returned.
                        MessageBox.Show(@"出现异常无法增加费用,请查看树列表是否未选择节点或联系研发人员通过调试解决!", "错误",
                            MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                        Doc.cxTreeListRoot.TreeList.View.RootValue = null;
                        Doc.cxTreeListRoot.TreeList.View.FilterString = null;
                        Doc.cxTreeListRoot.TreeList.View.Columns["XMBH"].Visible = false;
                        Doc.cxTreeListRoot.TreeList.ClearNodes();
                        return null;
                    }
                    // Answering No for a material row adds nothing, so Added gets null.
                    if (selectedItem.FindInAttExtention("CJLX") == "2")//如果所选节点为素材节点，给出提示并返回；
                    {
                        var result = MessageBox.Show("你选择的节点为素材节点，可选择插入该节点，或进入造价汇总_增加素材λ命令", "提示",
                            MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            newFyItem = selectedItem.Insert();
                            newFyItem.SetPropValue("CJLX", "2");
                            newFyItem.CloneFyList(selectedItem);//人材机构成复制给新插入的费用
                        }
                    }
                    else//给出提示选择插入一级费用列表还是当前节点代表的费用的兄弟级费用；
                    {
                        var result = MessageBox.Show("是否已当前所选费用为同级费用？", "提示", MessageBoxButtons.YesNoCancel);
                        switch (result)
                        {
                            // Cancel leaves newFyItem null, and that null is passed to Added.
                            case DialogResult.Cancel:
                                break;
                            case DialogResult.No:
                                newFyItem = fyCollection.Insert();
                                break;
                            case DialogResult.Yes:
                                newFyItem = selectedItem.Insert();
                                break;
                        }
                    }

                }

                return Added(newFyItem);
            });
        }
    }
}
