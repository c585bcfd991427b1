using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using System.Collections.Generic;
using System.Linq;
namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.其他费_删除")]
    public class 其他费_删除 : FeeViewAction< IBaseFeeFormExpansion>
    {
        /// <summary>
        /// Deletes the focused fee when it sits under the "其他费用" item (by its name or its MC).
        /// "F-其他费用-管理费" is never deleted, and a fee elsewhere is left as it is. Focus moves to
        /// the parent's node so it does not rest on a deleted node.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var doc = GetFirstDocumentAsT(workspace);
            FyItem item = doc == null ? null : doc.GetCurFyItem();
            if (item == null) return null;
            FyItem fyItem = item.Parent as FyItem;
            bool isExe = fyItem != null && (fyItem.Objname == "其他费用" || fyItem.MC == "其他费用");

            // This is checked before the other rules, so this code is always kept.
            if (item.Code == "F-其他费用-管理费") return null;
            if (!isExe) return null;

            FyList fyList = item.GetCurFyList();
            var list = new List<IMemento> { new ElementListItemMemento<FyItem>(fyList, fyList.IndexOf(item), item) };
            fyList.Remove(item);
            var treenode = doc.CurrentNode;
            if (treenode != null)
            {
                var parentNode = treenode.ParentNode;
                treenode.TreeList.DeleteNode(treenode);
                if (parentNode != null) parentNode.TreeList.FocusedNode = parentNode;
            }
            return new ElementHistoryMementoGroup(ExecuteCmd, list);
        }
    }

}
