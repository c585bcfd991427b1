/*
 * Chooses where the new fee goes from the focused node's CJLX value and depth, then passes it to
 * Added, whose result is returned. The view's sort is cleared first. A 素材 node (CJLX "2") gets one
 * Yes/No prompt, and Yes adds an item through that node with CJLX "2" and its fee lists copied. A
 * top-level non-素材 node gets a Yes/No/Cancel prompt, while a nested one inserts through the node
 * with no prompt. Every other new item gets CJLX "0".
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;

namespace 费用编辑.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts a fee relative to the focused node. The dialogs differ for 素材, top-level and nested
    /// nodes.
    /// </summary>
    [Cmd("费用编辑.造价汇总_插入")]
    public partial class 造价汇总_插入 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var doc = GetFirstDocumentAsT(workspace);
            if (doc == null) return null;
            var datacenter = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc);
            var fyCollection = datacenter.FyCollection;
            Doc.cxTreeListRoot.TreeList.View.ClearSort();
            FyItem newFyItem = null;

            //第2.1种情况：当前节点为空时；
            TreeListNode focusedNode = Doc.CurrentNode;
            // Without a focused node the command only shows a message and adds nothing.
            if (focusedNode == null)
            {
                MessageBox.Show("需要先选中一节点！");
                return null;
            }

            FyItem selectedFyItem = focusedNode.Tag as FyItem;

            //第2.2种情况：当前节点为素材节点时，给出提示；
            if (selectedFyItem.FindInAttExtention("CJLX") == "2")
            {
                DialogResult result = MessageBox.Show("你选择的节点为素材节点，可选择插入该节点", "提示",
                    MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    newFyItem = selectedFyItem.Insert();
                    newFyItem.SetPropValue("CJLX", "2");
                    newFyItem.CloneFyList(selectedFyItem);//人材机构成复制给新插入的费用
                    return Added(newFyItem);
                }
            }
            else
            {
                //第2.3种情况：当前节点为非素材节点时；
                if (focusedNode.ParentNode == null)
                {
                    DialogResult result = MessageBox.Show("是否已当前所选费用为同级费用？", "提示", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                    {
                        // The selected item is passed to its parent's Insert as the position.
                        newFyItem = selectedFyItem.Parent.Insert(selectedFyItem);
                        newFyItem.SetPropValue("CJLX", "0");
                    }
                    else if (result == DialogResult.No)
                    {
                        // No appends a new fee at the end of the FyCollection fetched again from
                        // doc.
                        newFyItem = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc).FyCollection.Insert();
                        newFyItem.SetPropValue("CJLX", "0");
                        // SortId is set only when appending at top level.
                        newFyItem.SortId = (fyCollection.Count + 1);
                    }
                }
                else
                {
                    // A nested node gets no prompt and no SortId. The new item is made through the
                    // focused item's own Insert.
                    newFyItem = selectedFyItem.Insert();
                    newFyItem.SetPropValue("CJLX", "0");
                }
            }
            // This line is also reached with newFyItem still null, after No on a 素材 node or Cancel
            // on a top-level node.
            return Added(newFyItem);
        }
    }
}
