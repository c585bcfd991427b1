using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.其他费_增加子项")]
    public class 其他费_增加子项 : FeeViewAction<IBaseFeeFormExpansion>
    {
        /// <summary>
        /// The focused fee must sit under the "其他费用" item (by its name or its MC). It then gets
        /// a blank sub-item of category 费用其他 whose code is the item's code followed by "-".
        /// Otherwise nothing changes.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var doc = GetFirstDocumentAsT(workspace);
            FyItem item = doc == null ? null : doc.GetCurFyItem();
            if (item == null) return null;
            FyItem fyItem = item.Parent as FyItem;
            if (fyItem == null || (fyItem.Objname != "其他费用" && fyItem.MC != "其他费用")) return null;

            FyItem newitem = new FyItem
            {
                Code = String.Concat(item.Code, "-"),
                Fylb = "费用其他",
            };
            newitem.Parent = item;
            item.FyItems.Add(newitem);
            var list = new List<IMemento> { new ElementListItemMemento<FyItem>(item.FyItems, item.FyItems.IndexOf(newitem), newitem, false) };
            return new ElementHistoryMementoGroup(ExecuteCmd, list);
        }
    }
}
