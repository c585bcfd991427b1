/*
 * Copies a fee element under the nodes of the focused row. The target row is the first top row or
 * focused child that has column_0 false and passes IsUncheckedNode; if there is none, the next
 * visible row is used. The target's column_6 and column_3 values form a key through Store.GetID.
 * For each node that OperNode yields from the focused node, a fee whose code is not "1" has its
 * name and its rate-basis names and columns emptied. NodeAddChild then adds the element mapped by
 * the key under that node. Without a target row the action returns null.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 复制命令
    /// </summary>
    [Cmd("取费设置.复制")]
    public class 复制  : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                // Top rows come before the focused node's children in this sequence, so a top row
                // wins when both qualify.
                TreeListNode SelectedNode = ZhfyTreeList.Nodes.Concat(ZhfyTreeList.FocusedNode.Nodes)
                                            .Where(x => !(bool)x.GetValue(ZhfyTreeList.Columns["column_0"]))
                                            .FirstOrDefault(x => IsUncheckedNode(x)) ?? ZhfyTreeList.FocusedNode.NextVisibleNode;
                if (SelectedNode != null)
                {
                    string key = Store.GetID(SelectedNode.GetDisplayValue(ZhfyTreeList.Columns["column_6"]).ToStr(),SelectedNode.GetDisplayValue(ZhfyTreeList.Columns["column_3"]).ToStr());
                    ZhfyTreeList.OperNode(ZhfyTreeList.FocusedNode, (selectedNode) =>
                    {
                        SelectedNode = selectedNode;
                        // Code "1" keeps its names. The as cast gives null for a node that is not
                        // a fee, so this line expects fee nodes.
                        if ((SelectedNode.GetDisplayElement() as FyItem).费用代码 != "1")
                        {
                            FyItem temp = SelectedNode.GetDisplayElement() as FyItem;


                            temp.sName = "";
                            temp.sRateYj.ForEach(y => { y.DataList.ForEach(z => { z.sName = ""; z.RateColum = ""; }); });
                        }
                        this.DocumentView.NodeAddChild(Store.ElementMap[key], SelectedNode, "fy");
                    });
                    // One step: undo takes the copies out again.
                    return Store.CreateMemento();
                }
                return null;
            });
        }

        /// <summary>
        /// Returns true when the node, or its last child if it has any, has column_0 false. The
        /// caller has already required column_0 false on the node itself.
        /// </summary>
        private bool IsUncheckedNode(TreeListNode x)
        {
            if (x.HasChildren)
                x = x.Nodes.Last();
            if (!(bool)x.GetValue(ZhfyTreeList.Columns["column_0"]))
                return true;
            else
                return false;
        }
    }
}
