/*
 * Records changes to an HLItem's rate as hs logs through BaseDeHsLogRepository. AddUpdateDjHslog
 * snapshots the item's current state and builds the intended log. It then adds the log or updates
 * it, depending on whether logs already exist for the item's source, XH and ID. HlDjChangeTo
 * routes a price change to an item's Refresh.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.RyjInfo;
using System;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public static class HlChangeUtils
    {
        public static bool AddUpdateDjHslog(HLItem hl, double newDj, bool isdeaultcl = false)
        {
            var repository = new BaseDeHsLogRepository();
            // No undo action is passed on when newDj is 0; otherwise undo deletes the log through
            // the same repository.
            Action<BaseDeHsLog> undo = newDj == 0 ? (Action<BaseDeHsLog>)null : log => repository.Delete(log);
            var hsLog = new BaseDeHsLog()
            { DeHsItem = hl.DHSToBase, DeItemSource = hl.ItemsSource, Id = hl.ID, Xh = hl.BaseItemSerch.XH, NowTeHe = hl.DjNowTeHe };
            // Hl needs BaseItemSerch to be an Hlfb, and Flhl, Xhl and User need a GcMxItem;
            // otherwise the as cast yields null and the next line throws. Other sources leave
            // HsTeHe and HlfqTeHe at their defaults.
            switch (hl.ItemsSource)
            {
                case Enum_HlsSource.Hl:
                    var hlItem = hl.BaseItemSerch as Hlfb;
                    hsLog.HsTeHe = hlItem.hs;
                    hsLog.HlfqTeHe = hlItem.gflhl;
                    break;
                case Enum_HlsSource.Flhl:
                case Enum_HlsSource.Xhl:
                case Enum_HlsSource.User:
                    var gcItem = hl.BaseItemSerch as GcMxItem;
                    hsLog.HsTeHe = gcItem.Hs;
                    break;
            }
            var indb = repository.GetLogs(hl.ItemsSource, hl.BaseItemSerch.XH, hl.ID);
            // For newDj 0 the new log copies the current state. Otherwise it takes Spec(), and
            // NowTeHe is 0 when Spec() equals DHSToBase, else newDj; e.g. newDj 5 stores 5 only if
            // the spec differs.
            var newHsLog = new BaseDeHsLog()
            {
                DeHsItem = newDj == 0 ? hl.DHSToBase : hl.Spec(),
                HsTeHe = hsLog.HsTeHe,
                HlfqTeHe = hsLog.HlfqTeHe,
                DeItemSource = hl.ItemsSource,
                Id = hl.ID,
                Xh = hl.BaseItemSerch.XH,
                NowTeHe = newDj == 0 ? hsLog.NowTeHe : (hl.DHSToBase == hl.Spec() ? 0 : newDj),
                UpdateTime = DateTime.Now,
                IsPricise = hl.IsPricise,
                Bqdj = hl.Bqdj,
            };
            if (indb.IsEmpty())
            {
                if (newDj == 0)
                {
                    // Registers a write that puts the snapshot values back into the base item and
                    // into both TeHe fields of hl.
                    hl.OnWillWriteData(() =>
                    {
                        switch (hl.ItemsSource)
                        {
                            case Enum_HlsSource.Hl:
                                var hlItem = hl.BaseItemSerch as Hlfb;
                                hlItem.hs = hsLog.HsTeHe;
                                hlItem.gflhl = hsLog.HlfqTeHe;
                                break;
                            case Enum_HlsSource.Flhl:
                            case Enum_HlsSource.Xhl:
                            case Enum_HlsSource.User:
                                var gcItem = hl.BaseItemSerch as GcMxItem;
                                gcItem.Hs = hsLog.HsTeHe;
                                break;
                        }
                        hl.DjNowTeHe = hsLog.NowTeHe;
                        hl.NowTeHe = hsLog.NowTeHe;
                    }, undo);
                }

                if (newHsLog.DeHsItem != hsLog.DeHsItem
                    || newHsLog.NowTeHe != hsLog.NowTeHe)
                {
                    // In isdeaultcl mode nothing is written; with no stored log, a pending change
                    // returns false.
                    if (isdeaultcl)
                    {
                        return false;
                    }
                    // The id assigned to the new log is appended to hl.LogIds.
                    repository.Add(newHsLog, (log, id) => hl.LogIds.Add(id), undo);
                }
                
            }
            else
            {
                if (newHsLog.DeHsItem != hsLog.DeHsItem
                    || newHsLog.NowTeHe != hsLog.NowTeHe)
                {
                    if (isdeaultcl)
                    {
                        // Returns true only if some stored log already has the current NowTeHe
                        // together with the new DeHsItem.
                        bool ret = false;
                        foreach (var log in indb)
                        {
                            if (hsLog.NowTeHe == log.NowTeHe
                                && log.DeHsItem == newHsLog.DeHsItem)
                            {
                                ret = true;
                            }
                        }
                        return ret;
                       
                    }
                    repository.UpdateLog(newHsLog, newDj != 0, undo);
                }
            }
            
            return true;
        }

        /// <summary>
        /// 新标配
        /// </summary>
        /// <returns></returns>
        public static bool HlDjChangeTo(HLItem hlItem, double newDj, bool isChangeOtherHls = true, bool isdeaultcl = false, bool isOnlySamleBH = false)
        {
            HLItem builtHlItem = hlItem;
            // When HlVsSets has entries, the first of them is refreshed instead of hlItem.
            if (hlItem.HlVsSets.IsNotEmpty())
            {
                builtHlItem = hlItem.HlVsSets[0];
            }

            return builtHlItem.Refresh(newDj, isChangeOtherHls, isdeaultcl, isOnlySamleBH);
        }
    }
}
