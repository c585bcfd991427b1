/*
 * Deletes the focused consumption line from its list as one undoable step. The line and its list
 * come from the base action's GetSelectObj. The list's ValidateIfInBaseList may reject the line by
 * throwing; its message is then published and nothing changes. Lines of category 商 or 外 are kept.
 * A deletion records the line with its current index, removes it, marks the view changed and
 * refreshes it.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.基础单价.Actions;
using RaldaZa.QD2013.消耗量.Actions;
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.基础单价.Actions.Derived_Actions
{
    /// <summary>
    /// 工工消耗量删除
    /// </summary>
    [Cmd("消耗量.删除")]
    public class DelAction : XhlViewAction
    {
        /// <summary>
        /// 执行工工消耗量删除动作
        /// </summary>
        /// <param name="workspace">所在工作区</param>
        /// <returns>删除的撤销记录; 未删除时为空</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // No focused row, or a focused row that resolves to no line, gives no step.
            if (this.SelectItem == null) return null;

            DevExpress.XtraTreeList.Nodes.TreeListNode selectNode;
            HLList selectList;
            HLItem selectItem;
            this.GetSelectObj(out selectNode, out selectList, out selectItem);
            try
            {
                selectList.ValidateIfInBaseList(selectItem);
            }
            catch (Exception ex)
            {
                EventAggregatorStore.AppEvent.Publish(ex.Message);
                return null;
            }

            // Only allowed lines are deleted: the line leaves its list, and the step puts it back at its place.
            if (AllowDelete(selectItem))
            {
                var mementos = new GenAndSetMementoMonitor(null, this.MainForm.Workspace.Document) { Name = "删除" };
                // The index is read before Remove, while the line is still in the list, so that
                // undo can put it back at the same place.
                mementos.Add(new HLItemRemoveMemento(selectList, selectList.IndexOf(selectItem), selectItem));
                selectList.Remove(selectItem);
                this.MainForm.SetFlag();
                this.MainForm.RefreshData();
                return mementos;
            }
            return null;
        }

        /// <summary>
        /// 判断是否允许进行删除操作
        /// </summary>
        /// <param name="hl">所要删除的消耗量条目</param>
        /// <returns>真则允许删除,反之不允许</returns>
        private bool AllowDelete(HLItem hl)
        {
            return hl.LB != "商" && hl.LB != "外";
        }
    }
}
