using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts an empty feature before the focused feature (under the same parent), or at the end
    /// of the item's features when a group row is focused, and focuses its row.
    /// </summary>
    [Cmd("工作特征.插入")]
    public class InsertAction : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecInsert(this, work =>
            {
                CheckTreeList();
                TreeListNode node = Doc.GetCurXmTzNode(OperatingTreeList.FocusedNode);
                if (node == null)
                {
                    return null;
                }
                XmItem xmItem = node.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;
                if (xmItem == null)
                {
                    return null;
                }
                XmTzItem current = OperatingTreeList.FocusedNode.Tag as XmTzItem;
                XmTzItem item = SetXmItemWhenNodeInsertAction.SetXmItemWhenNodeInsert(xmItem, null, string.Empty);
                // The list as it was before the insert is already recorded, so the move below is undone with it.
                if (current != null)
                {
                    GcKeyValueList<XmTzItem> list = XmKeyValueOperation.GetTzxx(xmItem);
                    list.Remove(item);
                    list.Insert(list.IndexOf(current), item);
                    item.ParentGC.Key = current.ParentGC.Key;
                    XmKeyValueOperation.OrderByTzxx(xmItem);
                }
                Doc.RefreshData();
                FocuseThisNode(OperatingTreeList.FindNodeByTag(item));
                return work.Memento;
            });
        }
    }
}
