/*
 * Deletes the focused feature row and removes its feature, and every feature under it, from the
 * item's feature list. Deletion needs a 待分配工作特征 row among the children of the tree's first row's
 * first child. That row must be empty, and the user must confirm. The list state is recorded
 * through MementoMonitorVistor before any removal, and work.Memento is returned only when
 * something was deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using RaldaZa.UIControl;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.删除")]
    public class DelAction : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecDelete(this, work =>
           {

               // CheckTreeList ensures Selection has an element, so Selection[0] below is valid.
               CheckTreeList();
               //检测是否是特征节点
               if (!IsTzxxNode(OperatingTreeList.Selection[0]))
                   throw new Exception("当前节点不是工作特征节点！");
               TreeListNode node = GetLastView().GetTreeListBranchNode(WorkfeaturesTreelst.TreeBranch.工作特征);
               if (node == null) return null;
               XmItem xmItem = node.GetValue("XMBH") as XmItem;
               if (xmItem == null) return null;


               TreeListNode dphNode = null;
               // Only the first 待分配工作特征 row found under Nodes[0].Nodes[0] is checked.
               foreach (TreeListNode nod in OperatingTreeList.Nodes[0].Nodes[0].Nodes)
               {
                   XmTzItem xmtzItem = OperatingTreeList.GetTagByNode<XmTzItem>(nod);
                   if (xmtzItem != null)
                   {
                       if (XmTzItemType.待分配工作特征.ToString() == xmtzItem.Type)
                       {
                           dphNode = nod;
                           break;
                       }
                   }
               }
               if (dphNode == null)
               {
                   MessageBox.Show("找不到待分配工作特征节点，请通过‘批量追加’命令进行追加后再进行此操作。");
                   return null;
               }
               //获取需要操作的节点特征
               TreeListNode selectedNode = OperatingTreeList.FocusedNode;
               if (selectedNode == null)
               {
                   return null;//只能操作选择的节点
               }
               // A focused row that isn't a feature row is never deleted.
               if (!IsTzxxNode(selectedNode))
               {
                   XmTzItem xmtz = OperatingTreeList.GetTagByNode<XmTzItem>(selectedNode);
                   if (xmtz == null)
                       return null;
                   if (string.IsNullOrEmpty(xmtz.Type == null ? null : xmtz.Type.Trim()))
                       selectedNode.Refresh();
                   return null;//只能操作特征节点
               }

               DialogResult dialogResult;
               // While the 待分配 row still has features, only the message shows and null is
               // returned.
               if (dphNode.Nodes.Count > 0)
               {
                   MessageBox.Show("待分配工作特征不为空，操作不成功！请先清空待分配工作特征");
               }
               else
               {
                   dialogResult = MessageBox.Show("确定要删除此节点吗？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                   if (dialogResult == DialogResult.OK)
                   {
                       XmTzItem deleted = OperatingTreeList.GetTagByNode<XmTzItem>(selectedNode);
                       // The tag is read before the row is removed from the tree.
                       OperatingTreeList.DeleteNode(selectedNode);
                       // The feature (with the features under it) leaves the item as its row leaves the tree.
                       GcKeyValueList<XmTzItem> list = XmKeyValueOperation.GetTzxx(xmItem);
                       if (list != null && deleted != null)
                       {
                           var keys = new HashSet<string> { deleted.GC.Key };
                           // The notification comes before list.Remove, so the recorded state is
                           // the list as it was before deletion.
                           MementoMonitorVistor.Notify(() => new FeatureListMemento(xmItem.XmTz));
                           list.Remove(deleted);
                           // Iterates a copy so the list can shrink inside the loop. It makes one
                           // pass in list order, removing a feature when its parent key is already
                           // in the set. Descendants are therefore caught when each follows its
                           // parent. For example, with A, then B under A, then C under B: A's key
                           // is seeded, then B and C are removed in turn.
                           foreach (XmTzItem under in list.ToList())
                           {
                               if (under.ParentGC.Key != null && keys.Contains(under.ParentGC.Key))
                               {
                                   keys.Add(under.GC.Key);
                                   list.Remove(under);
                               }
                           }
                           // The remaining features are reordered after the removal.
                           XmKeyValueOperation.OrderByTzxx(xmItem);
                       }
                       return work.Memento;
                   }
               }
               return null;
           });

        }
    }


}
