/*
 * Deletes the selected fee rows in one workspace action. Each node showing an FyItem is
 * soft-deleted through 假删除, and the result is stored under "费用条目改变" in its parent node's static
 * info. Every selected node then goes to DeleteNodeElement, which takes only fee nodes off the
 * tree. Focus moves to the row after the last selected sibling, or before it, and a memento is
 * returned. With no selection the action returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 删除命令
    /// </summary>
    [Cmd("取费设置.删除")]
    public class 删除 : FeeConfigViewAction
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
                IEnumerable<cxTreeListNode> nodes = ZhfyTreeList.GetMultipleSelectedNodeGroup();
                // With an empty selection nothing is deleted and no memento is made.
                if (nodes.Count() > 0)
                {
                    ZhfyTreeList.ClearSelection();
                    DevExpress.XtraTreeList.Nodes.TreeListNode selectedNode = null;
                    foreach (cxTreeListNode node in nodes)
                    {
                        // selectedNode starts at the first node and moves to any later node under
                        // the same parent with a higher AbsoluteIndex. For example, siblings at 4
                        // and 7 leave 7.
                        if (selectedNode == null || (node.ParentNode == selectedNode.ParentNode && node.AbsoluteIndex > selectedNode.AbsoluteIndex))
                        {
                            selectedNode = node;
                        }
                        FyItem item = node.GetDisplayElement() as FyItem;
                        if (item != null)
                        {
                            // The key is added with "0" when it is absent, so the Set below always
                            // finds it.
                            if (node.ParentNode.StaticInfo.Contains("费用条目改变") == false)
                            {
                                node.ParentNode.StaticInfo.Add("费用条目改变", "0");
                            }
                            // The value written is whatever 假删除 returns for this fee, so with
                            // several deleted fees under one parent the last one's result stays.
                            node.ParentNode.StaticInfo.Set("费用条目改变", item.假删除(), false);
                        }
                        DeleteNodeElement(node);
                    }
                    // Focus goes to the next visible row after that node, else the previous one,
                    // and when neither exists it stays where it was.
                    TreeListNode nextNode = selectedNode.NextVisibleNode;
                    if (nextNode == null)
                    {
                        nextNode = selectedNode.PrevVisibleNode;
                    }
                    ZhfyTreeList.FocusedNode = nextNode ?? ZhfyTreeList.FocusedNode;
                    return Store.CreateMemento();
                }
                return null;
            });
        }
    }
}
