using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.增加子项")]
    public class 增加子项 : FeeViewAction< IBaseFeeFormExpansion>
    {
        /// <summary>
        /// Adds a sub-item under the focused fee. Under an IsBdOtherFy item the sub-item starts with
        /// the item's values, its code is the item's code followed by its name and its category is
        /// 费用其他; under any other item a blank "J-其他费用-" item of category 费用其他 is added.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var doc = GetFirstDocumentAsT(workspace);
            FyItem item = doc == null ? null : doc.GetCurFyItem();
            if (item == null) return null;

            FyItem newitem;
            if (item.IsBdOtherFy)
            {
                // Unlike the 其他费 variant, this copies the selected item itself, so the
                // sub-item starts with its values.
                newitem = item.Clone2<FyItem>();
                newitem.FyItems = null;
                newitem.Code = String.Concat(item.Code, item.Objname);
            }
            else
            {
                newitem = new FyItem { Code = "J-其他费用-" };
            }
            newitem.Fylb = "费用其他";
            newitem.Parent = item;
            item.FyItems.Add(newitem);
            var list = new List<IMemento> { new ElementListItemMemento<FyItem>(item.FyItems, item.FyItems.IndexOf(newitem), newitem, false) };
            return new ElementHistoryMementoGroup(ExecuteCmd, list);
        }
    }
}
