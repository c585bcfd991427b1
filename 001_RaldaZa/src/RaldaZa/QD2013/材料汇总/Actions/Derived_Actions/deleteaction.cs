/*
 * Deletes detail materials and auxiliary content lines from the summary tree according to the
 * workspace's DelItemMd lists (ClItems and HLRecs). With fewer than 10000 summary rows, the tree's
 * DeleteAndStoreSelects decides row by row through a predicate. Otherwise ActionDeleteHistory
 * walks every summary row, removes the matching HLRecs from its data source (with or without
 * history), refreshes the form and resets DelItemMd. PerformAction returns null on both paths.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    /// <summary>
    /// 删除指定汇总项下的明细项 及其所有选定的辅材含量
    /// </summary>
    [Cmd("材料汇总.删除")]
    public class DeleteAction : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // 执行操作
            var needDeletedClItems = workspace.DelItemMd.ClItems;
            var needDeletedHLRecs = workspace.DelItemMd.HLRecs;

            // 10000 or more summary rows take the ActionDeleteHistory path. Smaller lists delete the
            // selected rows in place through the predicate.
            if (!IsBigGC())

                // 修改并存储界面显示为 deleted 的记录
                OperatingTreeList.DeleteAndStoreSelects((item) =>
                {
                    // A ClItem always passes. Anything else passes only if it is an HLItem whose
                    // CanDeleted is true; a non-HLItem becomes null, and AllowDelete returns false
                    // for it.
                    bool rtnallow = item is ClItem || AllowDelete(item as HLItem, workspace.DelItemMd.Parent as XmItem);
                    if (!rtnallow)
                    {
                        return false;
                    }

                    if (item is ClItem)
                    {
                        return true;
                    }

                    if (item is HLItem)
                    {
                        var hlitem = item as HLItem;

                        ///包括条件
                        if (needDeletedClItems.Count > 0
                            || needDeletedHLRecs.Count > 0)
                        {
                            // The parent's 申报单Guid being in the ClItem list deletes this line.
                            // Every record with the same code is then dropped from
                            // needDeletedHLRecs, so those records no longer match later lines.
                            if (needDeletedClItems.Has(hlitem.ParentItem["申报单Guid"]))
                            {
                                ///材料汇总中特别处理，只删除每个子项关联的材料
                                needDeletedHLRecs.RemoveAll(x => x.HLITEM_CODE == hlitem.Code);
                                return true;
                            }

                            // Otherwise the line is deleted only if its own HLRec is still in the
                            // record list.
                            if (needDeletedHLRecs.HasObj(hlitem.ContainsHLRec))
                            {
                                return true;
                            }

                            // When both lists are empty, no HLItem is deleted.
                            return false;
                        }

                        return false;
                    }

                    return false;
                }
                );
            else
                ActionDeleteHistory(OperatingTreeList.ActionDocument.xdoc.EditingFrom.UseHistoryCmd);

            return null;
        }

        /// <summary>
        /// Counts only ClHzItem nodes. For example, 9999 rows give false (predicate path) and 10000
        /// give true.
        /// </summary>
        private bool IsBigGC()
        {
            List<ClHzItem> aa = new List<ClHzItem>();
            foreach (var d in OperatingTreeList.GetNodes())
            {
                if (d is ClHzItem)
                {
                    aa.Add(d as ClHzItem);
                }
            }

            return aa.Count >= 10000;
        }

        private void ActionDeleteHistory(bool withHistory)
        {
            // The work runs on the calling thread, so this method returns after the deletion
            // has finished.
            WaitCallback callback = new WaitCallback((o) =>
            {
                OperatingTreeList.BeginUpdate();

                var collection = OperatingTreeList.GetNodes();
                foreach (var d in collection)
                {
                    if (d is ClHzItem)
                    {
                        var ss = d as ClHzItem;
                        List<HLRec> needdelvalue = new List<HLRec>();

                        // For each code in DelItemMd, Find takes only the first matching record in
                        // this row's data source; rows without the code add nothing.
                        foreach (var c in ws.DelItemMd.HLRecs)
                        {
                            var val = ss.SelectDataSource.Find(a => a.HLITEM_CODE == c.HLITEM_CODE);
                            if (val != null)
                            {
                                needdelvalue.Add(val);
                            }
                        }

                        // With history, ChangeValue starts as a copyRedo snapshot taken before
                        // DeleteHLmx. If ChangeValue is still non-null after the call, it is
                        // applied back through applyRedo.
                        if (withHistory)
                        {
                            DoCommandEventArgs args = new DoCommandEventArgs();
                            args.CmdName = "删除材料明细";
                            args.ChangeItem = needdelvalue.Distinct().ToList();
                            args.ChangeValue = ss.copyRedo();

                            ss.DeleteHLmx(args);
                            if (args.ChangeValue != null)
                            {
                                ss.applyRedo((IMemento)args.ChangeValue);
                            }
                        }
                        else
                        {
                            // Without history, the records are removed straight from the data
                            // source, and DoValueChanged then updates the row.
                            needdelvalue.ForEach((it) => ss.SelectDataSource.Remove(it));
                            ss.DoValueChanged();
                        }
                    }
                }
                // EndUpdate comes before the refresh calls so they run on the updated tree.
                OperatingTreeList.EndUpdate();

                document.CurrentFuatileBaseForm.RefreshBands();
                document.CurrentFuatileBaseForm.ShowList.AllFixOwnerIds();
                // Cleared last so the next delete starts with empty lists.
                ws.DelItemMd.ResetContent();        // 重置
            });

            callback(null);
        }

        /// <summary>
        /// The second argument does not affect the result. Only a non-null item with CanDeleted set
        /// can be deleted.
        /// </summary>
        private bool AllowDelete(HLItem hl, XmItem de)
        {
            if (hl == null)
            {
                return false;
            }
            return hl.CanDeleted;
        }
    }
}
