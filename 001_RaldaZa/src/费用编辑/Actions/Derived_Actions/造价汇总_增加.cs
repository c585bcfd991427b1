/*
 * Adds a 造价汇总 fee using the same choices as 费用编辑.增加, but calls Added directly rather than through
 * ExecAdd. Every new non-material fee gets CJLX "0". Each new fee gets a SortId one above the
 * table's count.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using System; 
using System.Windows.Forms;

namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("造价汇总_增加")]
    public partial class 造价汇总_增加 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var doc = GetFirstDocumentAsT(workspace);
            if (doc == null) return null;
            var datacenter = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc);
            var fyCollection = datacenter.FyCollection;
            Doc.cxTreeListRoot.TreeList.View.ClearSort();
            FyItem newFyItem = null;

            //第2.1种情况：表格无任何费用时；
            if (fyCollection.Count <= 0)
            {
                newFyItem = fyCollection.Insert();
                newFyItem.SetPropValue("CJLX", "0");
                // Count is read after the insert, so if Count reads 4 at this point, SortId is 5.
                newFyItem.SortId = (fyCollection.Count + 1);

                return Added(newFyItem);
            }

            TreeListNode currentNode = Doc.CurrentNode;

            if (currentNode == null)
            {
                newFyItem = fyCollection.Insert();
                newFyItem.SetPropValue("CJLX", "0");
                newFyItem.SortId = (fyCollection.Count + 1);
            }
            else//当前节点不为空时
            {
                FyItem selectedItem = currentNode.Tag as FyItem;
                // CJLX "2" marks a material row. A Yes answer inserts from it, and a No answer
                // adds nothing.
                if (selectedItem.FindInAttExtention("CJLX") == "2")//如果所选节点为素材节点，给出提示并返回；
                {
                    DialogResult result = MessageBox.Show("你选择的节点为素材节点，可选择插入该节点，或进入造价汇总_增加素材λ命令", "提示",
                        MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        newFyItem = selectedItem.Insert();
                        newFyItem.SetPropValue("CJLX", "2");
                        newFyItem.CloneFyList(selectedItem);//人材机构成复制给新插入的费用
                        // The material copy also takes its SortId from the table's count plus one.
                        newFyItem.SortId = (fyCollection.Count + 1);
                    }
                }
                else//给出提示选择插入一级费用列表还是当前节点代表的费用的兄弟级费用；
                {
                    DialogResult result = MessageBox.Show("是否已当前所选费用为同级费用？", "提示", MessageBoxButtons.YesNoCancel);
                    switch (result)
                    {
                        // Cancel here, or No on a material row, leaves newFyItem null for Added.
                        case DialogResult.Cancel:
                            break;
                        case DialogResult.No:
                            newFyItem = fyCollection.Insert();
                            newFyItem.SetPropValue("CJLX", "0");
                            // A top-level fee: Count is read after this insert, plus one.
                            newFyItem.SortId = (fyCollection.Count + 1);
                            break;
                        case DialogResult.Yes:
                            newFyItem = selectedItem.Insert();
                            newFyItem.SetPropValue("CJLX", "0");
                            newFyItem.SortId = (fyCollection.Count + 1);
                            break;
                    }
                }

            }

            return Added(newFyItem);
        }
    }
}
