/*
 * Moves the focused feature one place up among its siblings, both in the item's feature list and
 * in the tree. The focused row and its previous sibling must both be plain features, not TzKey
 * rows. The group row found by Doc.GetCurXmTzNode must carry the XmItem. The list is changed and
 * reordered first. The tree row is then moved within its group when it is a direct child of a
 * TzKey-tagged group. Early exits return null; otherwise the callback returns work.Memento.
 */
using System;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.上移")]
    public class MoveUpAction : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecMoveUp(this, work =>
            {

                CheckTreeList();
                TreeListNode currentNode =OperatingTreeList.FocusedNode;
                GcKeyValueList<XmTzItem>  list;
                if (currentNode == null)
                {
                    return null;
                }
                TreeListNode node = Doc.GetCurXmTzNode(currentNode);
                if (node == null)
                {
                    return null;
                }
                TzKey thisTzkey = currentNode.Tag as TzKey;
                if (thisTzkey != null)
                {
                    return null;
                }
                // The previous sibling must exist and must not be a TzKey row, so a feature never
                // moves above a group row.
                TreeListNode prenode = currentNode.PrevNode;
                if (prenode == null)
                {
                    return null;
                }
                TzKey preTzkey = prenode.Tag as TzKey;
                if (preTzkey != null)
                {
                    return null;
                }

                XmItem xmItem = node.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;
                if (xmItem == null)
                {
                    return null;
                }
                XmTzItem xmTzItem = currentNode.Tag as XmTzItem;
                if (xmTzItem == null)
                {
                    return null;
                }
                list = XmKeyValueOperation.GetTzxx(xmItem);
                // list.MoveUp and OrderByTzxx change the model. The tree move below updates the
                // display to match without a data refresh.
                list.MoveUp(xmTzItem);
                XmKeyValueOperation.OrderByTzxx(xmItem);
                int svrCurIndex = node.Nodes.IndexOf(currentNode);
                TzKey pearTzKey = node.Tag as TzKey;
                // When the row is not a direct child of the group (index -1), or the group has no
                // TzKey tag, the tree row is not moved and only the list order changes.
                if (svrCurIndex != -1 && pearTzKey != null)
                {
                    //Do the moving
                    OperatingTreeList.MoveNode(currentNode, node, 1, svrCurIndex);
                    // Keeps the moved row expanded.
                    currentNode.Expanded = true;
                }
                return work.Memento;
            });
        }
    }
}
