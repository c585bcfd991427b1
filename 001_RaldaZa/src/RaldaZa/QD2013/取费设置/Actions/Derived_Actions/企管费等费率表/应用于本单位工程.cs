/*
 * Recomputes the fee-rate tables from the ZhongsuoStore instance's Res4Release and Args inside one
 * workspace action, which returns the store memento for undo. Entries in the "FxgcList" of each
 * "表一" array go through FyLib.ReSetFxgc with false, and every array goes through
 * FyLib.ReSetFLItem. Both calls write into the store's NzhfyFyLst through out arguments. The fee
 * tree, summary and template display are then refreshed, and 径取费 is downgraded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.企管费等费率表
{
    /// <summary>
    /// 应用于本单位工程命令
    /// </summary>
    [Cmd("费率表.应用于本单位工程")]
    public class 应用于本单位工程 : FeeConfigViewAction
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
                this.Store.Config.AllArrays.Where(x => x.Name == "表一").ToList().ForEach(
                    x =>
                    {
                        if (x.StaticInfo.Count("FxgcList") != 0)
                        {
                            x.StaticInfo.Get("FxgcList").ToList().ForEach(
                                y =>
                                {
                                    // NzhfyFyLst is an out argument, so each call assigns it anew;
                                    // after the loop it holds the result of the last call.
                                    FyLib.ReSetFxgc(ZhongsuoStore.CreateInstance.Res4Release, ZhongsuoStore.CreateInstance.Args, y as Fxgc, false, out (Store as BaseFeeConfigStore).NzhfyFyLst);
                                }
                                );
                        }
                    }
                );
                FlList flList = new FlList();
                this.Store.Config.AllArrays.ToList().ForEach(
                    arr =>
                    {
                        // This call uses the same out target, so the last array's call leaves its
                        // list in NzhfyFyLst, replacing what ReSetFxgc wrote.
                        FlArray temp = FyLib.ReSetFLItem(ZhongsuoStore.CreateInstance.Res4Release, arr, ZhongsuoStore.CreateInstance.Args, out (Store as BaseFeeConfigStore).NzhfyFyLst); //改过计算的要清空综合费用里面的章节名称和所有的规费、税金,然后再进行计算
                        FlList list = temp.Parent as FlList;
                        flList.Add(list);
                    }
                    );
                // The refresh order is the tree first, then the summary built from the rate
                // table's details, then the template display.
                this.ZhfyTreeList.RefreshData();
                Store.RefreshGZ(Store.FlTable.GetDetailsWf());
                Store.RefreshMBShow();
                师徒关系.current.downgrade(师徒关系.径取费);
                return this.Store.CreateMemento();

            });
        }
    }
}
