/*
 * Replaces materials in the material summary, either with a material chosen in a dialog or with a
 * unit's own-resource materials. PerformAction drives the dialog, checks its result and the
 * summary data, and delegates the replacement to AutoReplace using the replacement map of the
 * first own-resource entry. PerformAction1 instead walks every own-resource entry, finds each
 * mapped summary material by seven fields and overwrites it through RePlace, collecting memento
 * data in GenAndSetMementoMonitor. The static helpers compare catalogue nodes by name, level and
 * Sid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.材料;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.批量替换材料")]
    public class 批量替换材料 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var ws = workspace as IDocumentWorkspace;
            if (ws == null)
                throw new NullReferenceException("ws");

          
            var hzItems = ParamsTls.Get<ClHzItems>(ws);
            var DwZyClSbItemsList = hzItems.DwZyClSbItemsList;
            // The summary is put in the current view cache under "CurrentClhzItems" before the
            // dialog is created and shown.
            HookTool.CurrentHookTool.CurrentViewCache.Set("CurrentClhzItems", hzItems, false);
            var rm = UdrDialogTls.Get<ReplaceMaterialsDialog>(workspace, null);
            // SaveAction returns its argument unchanged.
            rm.SaveAction = (dynamic) =>  { return dynamic; };
            var isOk = rm.ShowDialog();
            // Cancelling, or confirming without both a selected material and a selected row, ends
            // with an IniMemento and no change.
            if (isOk != true || rm.SelectedClItem == null || rm.SelectROW == null)
                return new IniMemento(workspace, "输入不正确,撤消操作");
            
            var allItems = hzItems.GetClItems();
            if (allItems == null || allItems.Count <= 0)
                return new IniMemento(hzItems, "无数据,撤消操作");
            
            var replaceClItem = rm.SelectedClItem;
            
            string rowXh = rm.SelectROW.Xh;
            List<string> xhs = null;
            // A non-empty row Xh restricts the replacement to that one row; an empty one passes
            // xhs as null.
            if (rowXh.Length > 0)
            {
                xhs = new List<string>();
                xhs.Add(rowXh);
            }


            // Without own-resource entries there is nothing to replace with, so the action stops
            // here.
            if(DwZyClSbItemsList.Count<=0)
                return new IniMemento(hzItems, "没有包含自有材料.不需要替换自有材料.操作结束.");
            
            var autoReplace=new AutoReplace();
            // Only the first own-resource entry's ClItemReplace map is passed, and the returned
            // count goes into the memento label.
            int changedCounter = autoReplace.ReplaceCLG_Impl(hzItems, replaceClItem, DwZyClSbItemsList.GetItemList().ItemList[0].ClItemReplace, xhs);
            return new WorkspaceMemento<ClHzItems>(hzItems, ParamsTls.ClHzItemName, "材料汇总",
                                                                   "替换材料(" + changedCounter + "条被替换."
                                                                   + DateTime.Now.ToString(Global.DateFormat) + ")");

        }
        /// <summary>
        /// 替换材料总入口
        /// </summary>
        public IHistoryMemento PerformAction1(IDocumentWorkspace workspace)
        {
            var ws = workspace as IDocumentWorkspace;
            if (ws == null)
                throw new NullReferenceException("ws");

            //获得定额自有资源材料
            var dwGcs = ParamsTls.Get<ClHzItems>(ws);
            //定额自己材料里，没有任何材料
            if (dwGcs.DwZyClSbItemsList.Count <= 0)
            {
                return new IniMemento(dwGcs, "定额中的自有资源为空");
            }
            var mgm = new GenAndSetMementoMonitor();
            int clCounter = 0;

            //自有材料列表
            var dwZyClSbItems = dwGcs.GetDwZyClSbItemsList();
            // clCounter counts own-resource entries, not individual replacements. Each entry is
            // registered with the monitor after its replacements are applied.
            foreach (var item in dwZyClSbItems)
            {

                //一条自有材料替换的具体方法
                foreach (var item1 in item.ClItemReplace)
                {

                    // The summary material must equal the map key on name, spec, unit, price,
                    // source-type name and source, with the category compared case-insensitively
                    // under the current culture.
                    var ClHzItem = CSTls.Exam<ClHzItem>(
                    dwGcs.GetClItems().Find
                        (
                            x =>
                                x.MC == item1.Key.MC &&
                                x.GG == item1.Key.GG &&
                                x.DW == item1.Key.DW &&
                                string.Equals(item1.Key.LB, x.LB, StringComparison.CurrentCultureIgnoreCase) &&
                                x.Jg == item1.Key.Jg &&
                                x.SourceTypeName == item1.Key.SourceTypeName &&
                                x.Source == item1.Key.Source
                        )
                    );
                    // The found summary material is overwritten in place with the mapped
                    // own-resource values.
                    var clHzItem1=RePlace(ClHzItem,item.ClItemReplace[item1.Key]);

                }

                clCounter++;
                mgm.SetMVInherit(item);
            }
            
            EventCenter.OnHzModifyUseCaseChanged(dwGcs, "自动添加自有资源材料");
            // The composite memento is registered under ParamsTls.DwZyClItemName with the entry
            // count in its label.
            var comMmt = mgm.GetSimpleCompositeMemento(dwGcs, ParamsTls.DwZyClItemName, "确定", "自动添加自有资源材料 " + clCounter + " 个");

            return comMmt;
        }

        //替换方法
        public ClHzItem RePlace(ClHzItem clItems, DwZyClSbItem d)
        {
            //定额人材机和自有人材机对应关系

            clItems.MC = d.MC;
            // MC, GG, DW, LB, Sourcetype, Sj_Hsj, Shuil, Fxxs, Bzxs and Jg are copied from the
            // own-resource item into the same object that is returned.
            clItems.GG = d.GG;
            clItems.DW = d.DW;
            // The category is translated from the item's TypeName by SetLb, so an unrecognised
            // type name leaves LB null.
            clItems.LB = SetLb(d);
            clItems.Sourcetype = d.SourceType;
            clItems.Sj_Hsj = d.SjHsj;
            clItems.Shuil = d.Shuil;
            clItems.Fxxs = d.Fxxs;
            clItems.Bzxs = d.Bzxs;
            clItems.Jg = d.Jg;
            clItems.Sourcetype=d.SourceType;

            return clItems;
        }
        /// <summary>
        /// Maps one of five type names to its resource string; any other name yields null.
        /// </summary>
        public   string SetLb(DwZyClSbItem  dwZyClSbItem)
        {
            switch (dwZyClSbItem.TypeName)
            {
                case "供材":
                    return StringRes.A0011;
                case "定设":
                    return StringRes.A0012;
                case "甲供":
                    return StringRes.A0013;
                case "暂估主材":
                    return StringRes.A0014;
                case "乙供":
                    return StringRes.A0015;
            }
            return null;
        }
        /// <summary>
        /// Uses the same five-name mapping as SetLb, taking the name as a string instead of an
        /// item.
        /// </summary>
        private string ReplaceLb(string lb)
        {
            switch (lb)
            {
                case "供材":
                    return StringRes.A0011;
                case "定设":
                    return StringRes.A0012;
                case "甲供":
                    return StringRes.A0013;
                case "暂估主材":
                    return StringRes.A0014;
                case "乙供":
                    return StringRes.A0015;
            }
            return null;
        }

        /// <summary>
        /// Two nodes are equal when their names match, their Level values match and their Sid
        /// values are both null or equal. For example, Sid null against Sid 3 is unequal even with
        /// the same name and level.
        /// </summary>
        public static bool EqualNameAndPosition(GcCatalog gc1, GcCatalog gc2,
     bool allowTrim = true)
        {
            if (!EqualName(gc1.Mc, gc2.Mc, allowTrim)
                || gc1.Level != gc2.Level
                || (gc1.Sid == null && gc2.Sid != null)
                || (gc1.Sid != null && gc2.Sid == null)
                || (gc1.Sid != null && gc2.Sid != null
                    && gc1.Sid != gc2.Sid))
                return false;

            return true;
        }

        public static bool EqualName(string name1, string name2,
            bool allowTrim = true)
        {
            // With allowTrim, surrounding whitespace is ignored, so " A " equals "A", and the
            // comparison is ordinal. Trim needs both names non-null, otherwise a
            // NullReferenceException is thrown.
            if (allowTrim)
            {
                if (!string.Equals(name1.Trim(), name2.Trim()))
                    return false;
            }
            else if (!string.Equals(name1, name2))
                return false;

            return true;
        }
    }
}
