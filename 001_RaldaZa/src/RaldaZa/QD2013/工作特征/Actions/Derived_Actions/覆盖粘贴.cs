/*
 * Runs the overwrite paste inside TreeListOperationAction.ExecPaste. It reads the project item
 * from the view's 工作特征 branch node, the target feature from Doc.CurrentNode and the source feature
 * from Doc.CopyNode. SetCoverPasteXmItem then copies the source into the target within that item's
 * feature list. Any missing piece returns null before the log is written, so nothing is logged or
 * changed. The returned work.Memento is the undo record.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    /// <summary>
    /// Overwrites the selected feature with the copied feature in Doc.CopyNode, and writes a change
    /// log first.
    /// </summary>
    [Cmd("工作特征.覆盖粘贴")]
    public class 覆盖粘贴 : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecPaste(this, work =>
            {
                CheckTreeList();
                //得到工料分解树节头节点
                var node = GetLastView().GetTreeListBranchNode(WorkfeaturesTreelst.TreeBranch.工作特征);
                if (node == null) return null;
                //根节点一定要有
                if (Doc.CopyNode == null || Doc.CopyNode.ParentNode == null) return null;
                var tmpNode = Doc.CopyNode.ParentNode;//得到部门特征树
                if (tmpNode == null) return null;
                var xmItem = node.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;
                if (xmItem == null) return null;

                //得到当前选中的树节点
                node = Doc.CurrentNode;

                if (node == null) return null;

                var selectItem = node.Tag as XmTzItem;
                if (selectItem == null) return null;
                //得到当前选择节点的工程量
                var gcl = node.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString());//得到当前节点的工程量
                if (gcl == null) return null;

                var tmpXmTzItem = Doc.CopyNode.Tag as XmTzItem;
                if (tmpXmTzItem == null) return null;

                var mydocument = Doc.GetCurrentWorkSpace() as MainWorkSpace;
                var document = mydocument.GetCurrentDocWorkSpace() as TempWorkSpace;

                var userInfo = UserInfoService.GetUserName(document.UserId);
                // The log is written before SetCoverPasteXmItem changes the item.
                HistoryInserTool.TzBgCreateZbBgLogHistoryMementos(xmItem, userInfo, StaticMethod.QDGCL_BG);
                SetXmItemWhenNodeInsertAction.SetCoverPasteXmItem(
                    XmKeyValueOperation.GetTzxx(xmItem), selectItem, tmpXmTzItem);
                // The overwritten MC and Value are written back to the row so the tree shows the
                // pasted text.
                node.SetValue("MC", selectItem.MC);
                node.SetValue("Value", selectItem.Value);

                return work.Memento;
            });
        }
    }

}
