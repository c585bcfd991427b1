/*
 * Copies the focused selection and pastes it straight back through the shared Copy and Paste
 * helpers, which insert each copy after its source line. AddChildNodes walks an item's children
 * recursively and gives each one a tree row.
 */
using System.Windows.Forms;

using DevExpress.XtraTreeList.Nodes;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

using RaldaZa.UIControl;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    [Cmd("装材汇总.粘贴")]
    public class 粘贴 : ZchzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Copies the focused selection and pastes it straight back.
            Common.Error.AssertTrue(Tree.focusedNode.Selected);
            // Copy refills the shared static list from the tree's selection, which Paste then
            // reads; if nothing was copied, Paste returns null and no step is recorded.
            Copy();
            return Paste(workspace, null);
        }

        /// <summary>
        /// The first child reuses the NewRowGet row; later children are appended recursively.
        /// </summary>
        public void AddChildNodes(cxTreeList tree, TreeListNode parentNode, ZpsClItem parentItem)
        {
            for (int i = 0; i < parentItem.ChildCount; i++)
            {
                TreeListNode newNode;
                if (i == 0)
                    newNode = Treet.NewRowGet(parentNode);
                else
                {
                    newNode = tree.AppendNode(null, parentNode);
                }

                ZpsClItem childItem = parentItem.GetChild(i);
                childItem.UpdateClItemInfo();

                // Each call goes down one level, so a child's own children go under the node just
                // made for it.
                if (childItem.ChildCount > 0)
                    AddChildNodes(tree, newNode, childItem);
            }
        }
    }
}
