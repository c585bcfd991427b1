/*
 * Runs a workspace action through an IRuner and marks elements after a change. PerformAction
 * returns the runner's own result and redraws only when that runner is also an IBaseExpansionView.
 * SetChangedForMe turns each ChangedForMe flag into Changed and clears the calc state so the
 * element is recalculated later.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 视图中对元素数据的执行帮助
    /// </summary>
    public static class DataSetExtension
    {
        /// <summary>
        /// 由 runer 执行 action；执行成功且 refreshData 为真时，runer 是视图则刷新该视图
        /// </summary>
        public static bool PerformAction(IRuner runer, DocumentWorkspaceAction action, bool refreshData)
        {
            bool result = runer.PerformAction(action);
            var view = runer as IBaseExpansionView;
            // A failed action never triggers a refresh, and a runer that is not a view is only
            // run, never refreshed.
            if (result && refreshData && view != null)
            {
                view.RefreshView();
            }

            return result;
        }

        /// <summary>
        /// elements 中带 ChangedForMe 标志的元素：改为已修改（Changed）并待重算，文件记为已修改
        /// </summary>
        public static void SetChangedForMe(IEnumerable<Element> elements, Document document)
        {
            foreach (Element element in elements)
            {
                if (element.ExistStateFlag(ElementChangeState.ChangedForMe))
                {
                    element.ChangeState = ElementChangeState.Changed;
                    // Clearing the calc state marks the element for recalculation; when document
                    // is null only the elements change.
                    element.SetCalcState(false);
                    if (document != null)
                    {
                        document.IsModified = true;
                    }
                }
            }
        }
    }
}
