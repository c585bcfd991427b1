/*
 * Replaces one item code with another across summary-quantity rows and the unit-project structures
 * that hold them. PerformAction asks for the old code, the new code and a category. For each
 * matching row it records undo state, changes the code and category, and mirrors the change either
 * into the catalogue comparison of currentGCC or into each unit in curDwgcMap. After all rows it
 * triggers the summary-changed event, closes the monitor and returns one composite memento.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.批量替换编码")]
    public class 批量替换编码 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var ws = workspace as IDocumentWorkspace;
            if (ws == null)
                throw new NullReferenceException("ws");

            string oldBh, newBh, lb;
            var ret = UdrDialogTls.InputNewCbhBh(workspace, out oldBh, out newBh, out lb);
            // A cancelled dialog or a blank new code ends with an IniMemento; the old code is not
            // checked here.
            if (ret == false || string.IsNullOrWhiteSpace(newBh))
                return new IniMemento(ws, "无编码的输入,撤消此次操作"); ;

            var hzs = ParamsTls.Get<ClHzItems>(workspace);
            var hls = hzs.GetHlItems();
            if (hls == null) return new IniMemento(ws, "无汇总数据的输入,撤消此次操作");

            // Only rows whose BH equals the old code exactly are changed.
            var hllist = hzs.GetHlItems().FindAll(p => p.BH == oldBh);
            if (hllist == null || hllist.Count == 0)
                return new IniMemento(hzs, "工程量清单替换没有进行");

            var mt = new GenAndSetMementoMonitor();
            
            foreach (var var in hllist)
            {
                // Each row's dynamic instance is refreshed before its code and category are
                // changed.
                var.Dynamics.RefreshInstance();
                ChangedBH(var, newBh, mt, lb);
                ChangedLb(var, lb, mt);
            }
            // The event is raised once after all rows are changed, and mt.After runs before the
            // composite memento is built.
            new ChangedClHzEventArgs(hzs, ws, new XmBhReplaceAction(ws)).TriggerAfter();
            mt.After();
            return mt.GetCompositeMemento(hzs, ParamsTls.ClHzItemName, "替换编码",
                                          hllist.Count + "条清单替换完成(" + oldBh + "->" + newBh + ")");
        }

        private void ChangedBH(HLItem hl, string newBh, GenAndSetMementoMonitor mt, string newLb)
        {
            // Undo entries for code and category are registered before either value is changed.
            mt.SetMV(hl, HLItem.dynBhName);
            mt.SetMV(hl, HLItem.dynLbName);

            var old = hl.BH;
            hl.BH = newBh;
            hl.LB = newLb;

            // When the code is unchanged, only the category is applied and no other structure is
            // touched.
            if (newBh == old) return;

            // The user can decline here, which leaves this row changed but no other copy of it.
            var isCanReplaceAllCustomSourceType = MessageBoxTls.IsCanReplaceAllCustomSourceType(hl.Sourcetype.ToString());
            if (isCanReplaceAllCustomSourceType == false) return;

            if (currentGCC != null)
            {
                // The catalogue row is looked up by Xh first, then by the old code, name and spec
                // (hl.BH already holds the new code).
                var gclbH = currentGCC.GetGclbH(hl.Xh) ??
                            currentGCC.FindItemInAll(p => p.BH == old && p.MC == hl.MC && p.GG == hl.GG);
                if (gclbH != null)
                {
                    // The catalogue comparison entry is looked up by the unit number derived from
                    // the catalogue row's Xh. Its BH is then set from the renamed row's Xh.
                    var value = currentGCC.DwgcEqualsByCompareToCatalogXu[Global.GetDwbh(gclbH.Xh)];
                    value.ItemList.ReplaceOrAdd(gclbH, hl);
                    value.BH = Global.GetDwbh(hl.Xh);

                    mt.SetMV(value, "ItemList");
                    return;
                }
            }
            foreach (var item in curDwgcMap)
            {
                var bDw = item.Value;
                // For an Xh of eight or more characters, every unit is visited. Information-price
                // rows with the old code get the new category in all units, other units drop all
                // rows with the old code, and the row's own unit renames them.
                if (hl.Xh.ToString().Length >= 8)
                {
                    if (hl.Sourcetype == (int)ClSourceTypeEnum.普通材料信息价)
                    {
                        bDw.ItemList.ForEach(p =>
                        {
                            if (p.Sourcetype == (int)ClSourceTypeEnum.普通材料信息价 && p.BH == old)
                            {
                                p.LB = newLb;
                                mt.SetMV(p, HLItem.dynLbName);
                                p.Dynamics.RefreshInstance();
                            }
                        });
                    }
                    if (item.Key != Global.GetDwbh(hl.Xh))
                    {
                        bDw.ItemList.RemoveAll(p => p.BH == old);
                        continue;
                    }
                    bDw.ItemList.ForEach(p =>
                    {
                        if (p.BH != old) return;

                        mt.SetMV(p, HLItem.dynBhName);
                        p.BH = newBh;
                        p.LB = newLb;

                        mt.SetMV(p, HLItem.dynLbName);
                    });
                    continue;
                }
                // For a shorter Xh, only the row's own unit is touched: the row is added if
                // missing, otherwise its code and category are updated.
                if (item.Key != Global.GetDwbh(hl.Xh))
                    continue;
                var target = bDw.ItemList.Find(p => p.Xh == hl.Xh);
                if (target == null)
                {
                    bDw.ItemList.Add(hl);
                    continue;
                }
                target.BH = newBh;
                target.LB = newLb;
                mt.SetMV(target, HLItem.dynBhName);
                mt.SetMV(target, HLItem.dynLbName);
            }
        }

        /// <summary>
        /// Applies a new category to a row and mirrors it into currentGCC or into the row's own
        /// unit, by the same rules as ChangedBH but keyed by the row's current code.
        /// </summary>
        private void ChangedLb(HLItem hlItem, string newlb, GenAndSetMementoMonitor mementoes)
        {
            mementoes.SetMV(hlItem, HLItem.dynLbName);
            var oldLb = hlItem.LB;
            hlItem.LB = newlb;

            // Nothing else is updated when the category is unchanged.
            if ((oldLb == newlb)) return;
            
            if (currentGCC != null)
            {
                var gclbH = currentGCC.GetGclbH(hlItem.Xh) ?? currentGCC.FindItemInAll(p => p.BH == hlItem.BH && p.MC == hlItem.MC && p.GG == hlItem.GG);
                if (gclbH != null)
                {
                    var value = currentGCC.DwgcEqualsByCompareToCatalogXu[Global.GetDwbh(gclbH.Xh)];
                    value.ItemList.ReplaceOrAdd(gclbH, hlItem);
                    value.BH = Global.GetDwbh(hlItem.Xh);

                    mementoes.SetMV(value, "ItemList");
                    return;
                }
            }
            // Only units whose key equals the unit number of the row's Xh are visited.
            var cds = curDwgcMap.Where(p => p.Key == Global.GetDwbh(hlItem.Xh)).Select(p => p.Value)
                .ToList();
            foreach (var var in cds)
            {
                var target = var.ItemList.Find(p => p.Xh == hlItem.Xh);
                if (target == null)
                {
                    var.ItemList.Add(hlItem);
                    continue;
                }
                target.LB = newlb;
                mementoes.SetMV(target, HLItem.dynLbName);
            }
        }
    }
}
