using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common;
using 费用编辑.Forms;




namespace 费用编辑.Actions.Derived_Actions
{
    /// <summary>
    /// Adds the default fees the user names to the fee table of the view: the answer to the input
    /// box is a comma-separated list of fee names, and each name the table has no fee of (by MC)
    /// becomes a new top-level fee of category 费用其他 at the table's end.
    /// </summary>
    [Cmd("增加默认费用")]
    public class 增加默认费用 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return SetQtfDefaultByMbMc(workspace);
        }

        IHistoryMemento SetQtfDefaultByMbMc(IDocumentWorkspace workspace)
        {
            var doc = GetFirstDocumentAsT(workspace);
            var fyTable = DocumentWorkspaceHelper.GetDataCenterOrFeeDataSet(doc);
            if (fyTable == null) return null;
            // The answer is a free-text list of fee names; Cancel gives an empty answer and adds
            // nothing.
            var range = InputBoxFrm.ShowInputBox("费率汇总表", "有哪些费列需要增加费用？", "");
            var names = range.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).Distinct();
            var mtlist = new List<IMemento>();
            foreach (var name in names)
            {
                if (fyTable.FyItems.Any(p => p.MC == name)) continue;
                FyItem newitem = fyTable.FyItems.Insert();
                newitem.MC = name;
                newitem.Fylb = "费用其他";
                mtlist.Add(new ElementListItemMemento<FyItem>(fyTable.FyItems, fyTable.FyItems.IndexOf(newitem), newitem, false));
            }
            if (mtlist.Count == 0) return null;
            return new ElementHistoryMementoGroup(ExecuteCmd, mtlist);
        }
    }
}
