/*
 * Deletes the fee under the mouse pointer from the fee table. It returns a group memento that can
 * put the fee back at its old index. The row comes from a hit test at the current cursor position,
 * not from the focused row.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using RaldaZa.UIControl;
using DevExpress.Utils;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.删除")]
    public class 删除 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecDelete(this, work =>
            {
                var doc = GetFirstDocumentAsT(workspace);
                if (doc == null) return null;
                var datacenter = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc);
                var tl = datacenter.FyCollection;
                var tlr = Doc.cxTreeListRoot;
                var tln = tlr.TreeList.CalcHitInfo(tlr.TreeList.PointToClient(Control.MousePosition)).Node as TreeListNode;
                if (tln == null) return null;
                var curFyItem = Doc.GetCurFyItem();
                // curFyItem only gates the command; its value is not read afterwards.
                if (curFyItem == null) return null;
                var list = new List<IMemento>();
                var item = tln.Tag as FyItem;
                // A null item gives null. Otherwise this is the item's current list, or the table
                // when the item has none, because ?? binds tighter than ?:.
                var fyList = item == null ? null : item.GetCurFyList() ?? tl;
                int index = fyList == null ? -1 : fyList.IndexOf(item);

                // The index is read before the delete. The memento is added only when the fee was
                // in that list beforehand and is gone after the delete.
                tl.Delete(tln);
                // The removed fee's record lets 工程.撤销 put it back in its place.
                if (index >= 0 && fyList.IndexOf(item) < 0)
                    list.Add(new ElementListItemMemento<FyItem>(fyList, index, item));
                // The group is returned even when its list is empty.
                return new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup(ExecuteCmd, list);
            });
        }
    }
}
