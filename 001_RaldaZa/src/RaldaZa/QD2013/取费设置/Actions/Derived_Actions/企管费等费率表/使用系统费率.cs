/*
 * Resets the fee-rate tables to system rates inside one workspace action, whose result is the
 * store's memento for undo. For each array named "表一", every entry of its "FxgcList" static info
 * goes through FyLib.ReSetFxgc with the store's config, csbz, args and composite-price table.
 * Every array then goes through FyLib.ReSetFLItem_slfy, and GetZYNorms runs on the config. The fee
 * tree, fee summary and template display are refreshed, and 师徒关系.current.downgrade is called with
 * 径取费.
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
    /// 使用系统费率命令
    /// </summary>
    [Cmd("费率表.使用系统费率")]
    public class 使用系统费率 : FeeConfigViewAction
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
                        // The count check skips arrays that have no "FxgcList" entries, so Get is
                        // only called when there are entries.
                        if (x.StaticInfo.Count("FxgcList") != 0)
                        {
                            x.StaticInfo.Get("FxgcList").ToList().ForEach(
                                y =>
                                {
                                    // Each entry is cast with as, so an entry that is not an Fxgc
                                    // reaches ReSetFxgc as null.
                                    FyLib.ReSetFxgc(Store.config,Store.csbz, y as Fxgc, Store.Args, (this.Store as BaseFeeConfigStore).Zhdj_Table, true);
                                }
                                );
                        }
                    }
                    );
                FlList flList = new FlList();
                this.Store.Config.AllArrays.ToList().ForEach(
                    arr =>
                    {
                        // ReSetFLItem_slfy returns an FlArray; its Parent, cast to FlList, is
                        // added to the local flList.
                        FlArray temp = FyLib.ReSetFLItem_slfy(Store.csbz, arr, Store.Args);
                        FlList list = temp.Parent as FlList;
                        flList.Add(list);
                    }
                    );
                FyLib.GetZYNorms(Store.config, Store.csbz, Store.Args);
                this.ZhfyTreeList.RefreshData();
                // The fee summary is rebuilt from the rate table's details after all rates have
                // been reset, and the template display is refreshed after it.
                Store.RefreshGZ(Store.FlTable.GetDetailsWf());
                Store.RefreshMBShow();
                师徒关系.current.downgrade(师徒关系.径取费);
                // The memento is created last, so it records the state after every reset.
                return this.Store.CreateMemento();

            });
        }
    }
}
