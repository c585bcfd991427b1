/*
 * Resets the fee template from its source data. When datas1 exists, a fee factory for it builds a
 * fresh FyList into an empty copy of cloneBackup, with all arrays' data and sources cleared. The
 * result is copied into Store.config, and every entry's static-info source is cleared. In every
 * case, edits are closed, empty conditions and rates removed, and the display, fee summary and
 * show settings refreshed. The ResetFl and ResetTzgz commands run before 径取费 is downgraded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 重置命令
    /// </summary>
    [Cmd("取费设置.重置")]
    public class 重置 : FeeConfigViewAction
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
                if (Store.datas1 != null)
                {
                    factoryContainer factorys = Store.feeFactory.GetSourceFeeFactory(Store.datas1);
                    // Data and sources are emptied so that the factory fills a blank structure.
                    FyList obj = (FyList)Store.cloneBackup.CreateElement();
                    obj.AllArrays.ForEach(
                        p =>
                        {
                            p.DataList.Clear();
                            p.Source.Clear();
                        }
                    );
                    (factorys.CreateFee(Store.datas1, obj, Store.mbFd, 2) as FyList).CopyTo(Store.config);
                    Store.config.ToList().ForEach(
                            p =>
                            {
                                p.StaticInfo.Source.Clear();
                            }

                       );
                }
                this.ZhfyTreeList.CloseEditAllAction();

                Store.config.ClearEmptyIfCondition();
                Store.config.ClearEmptyRateFL();
                Store.refreshfy = 0;
                Store.RefreshMBShow();

                // cfg comes through NullCheck from FlTable, with mbTable and then mbTableSource as
                // fallbacks. A null cfg passes null to RefreshGZ.
                FlTable cfg = Store.FlTable.NullCheck((Func<FlTable>)(() => Store.mbTable.NullCheck((Func<FlTable>)Store.mbTableSource)));
                Store.RefreshGZ(cfg != null ? cfg.GetDetailsWf() : null);
                Store.SetShow();
                Store.ResetFl.Execute(workspace);
                Store.ResetTzgz.Execute(workspace);
                师徒关系.current.downgrade(师徒关系.径取费);
                return this.Store.CreateMemento();
            });
        }

        /// <summary>
        /// Applies the show settings and runs ResetFl without a workspace before taking a memento.
        /// </summary>
        private IMemento CreateShowMemento()
        {
            Store.SetShow();
            Store.ResetFl.Execute(null);
            return this.Store.CreateMemento();
        }

    }
}
