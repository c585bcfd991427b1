/*
 * Lets the user pick a material and a row in a dialog, then replaces summary materials with that
 * choice. The flow mirrors 批量替换材料.PerformAction, except that the replacement source passed to
 * AutoReplace is the whole list of summary materials and there is no own-resource check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.承包人提供的主要材料和设备清单")]
    public class 承包人提供的主要材料和设备清单 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var ws = workspace as IDocumentWorkspace;
            if (ws == null)
                throw new NullReferenceException("ws");

            var hzItems = ParamsTls.Get<ClHzItems>(workspace);
            HookTool.CurrentHookTool.CurrentViewCache.Set("CurrentClhzItems", hzItems, false);
            var rm = UdrDialogTls.Get<ReClhz_承包人提供的主要材料和设备清单Dialog>(workspace, null);

            rm.SaveAction = (dynamic) =>  { return dynamic; };

            var isOk = rm.ShowDialog();
            // Cancelling or an incomplete selection ends with an IniMemento, and an empty material
            // list ends the same way.
            if (isOk != true || rm.SelectedClItem == null || rm.SelectROW == null)
                return new IniMemento(workspace, "输入不正确,撤消操作");

            var allItems = hzItems.GetClItems();
            if (allItems == null || allItems.Count <= 0)
                return new IniMemento(hzItems, "无数据,撤消操作");

            var replaceClItem = rm.SelectedClItem;

            string rowXh = rm.SelectROW.Xh;
            List<string> xhs = null;
            // A non-empty row Xh limits the replacement to that row; otherwise xhs is passed as
            // null.
            if (rowXh.Length > 0)
            {
                xhs = new List<string>();
                xhs.Add(rowXh);
            }

            var autoReplace=new AutoReplace();
            // The number of replaced rows returned by AutoReplace goes into the memento label.
            int changedCounter = autoReplace.ReplaceCLG_Impl(hzItems, replaceClItem, allItems, xhs);
            return new WorkspaceMemento<ClHzItems>(hzItems, ParamsTls.ClHzItemName, "材料汇总",
                                                   "替换材料(" + changedCounter + "条被替换."
                                                   + DateTime.Now.ToString(Global.DateFormat) + ")");

        }
    }
}
