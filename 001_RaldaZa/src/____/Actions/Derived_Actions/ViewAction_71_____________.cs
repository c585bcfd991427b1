using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using System.Collections.Generic;
using System.Linq;
namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.造价汇总_插入到所有分项")]
    public class 造价汇总_插入到所有分项 : FeeViewAction< IBaseFeeFormExpansion>
    {
        /// <summary>
        /// Copies the focused fee of the view's table into the 造价汇总 table of every other catalog
        /// of the document: over the fee of the same name (MC) where the table has one, else at its
        /// end. Each copy and each replaced fee gets its own memento, and all of them are grouped
        /// together.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var doc = GetFirstDocumentAsT(workspace);
            FyItem item = doc == null ? null : doc.GetCurFyItem();
            if (item == null || workspace == null || workspace.Document == null) return null;

            List<IMemento> mtlist = new List<IMemento>();
            var catalogs = new List<GcCatalog>();
            foreach (GcCatalog top in workspace.Document.Catalogs)
            {
                catalogs.Add(top);
                top.ForEachDescendants(catalogs.Add);
            }
            // Catalogs without fee tables or without a 造价汇总 table are skipped and add no memento.
            foreach (var catalog in catalogs)
            {
                FyTable zjhz = catalog.FyTables == null ? null : catalog.FyTables.ZjHz();
                if (zjhz == null || zjhz == doc.FyTable) continue;
                AddActionExtand(zjhz, item, mtlist);
            }
            if (mtlist.Count == 0) return null;
            return new ElementHistoryMementoGroup(ExecuteCmd, mtlist);
        }

        /// <summary>
        /// Puts a copy of item into the table at the place of its fee of the same name (which is
        /// removed), or at the end when it has none.
        /// </summary>
        private void AddActionExtand(FyTable zjhz, FyItem item, List<IMemento> mtlist)
        {
            FyList list = zjhz.FyItems;
            FyItem newitem = item.Clone2<FyItem>();
            newitem.Parent = zjhz;
            FyItem olditem = list.FirstOrDefault(p => p.MC == item.MC);
            if (olditem != null)
            {
                int index = list.IndexOf(olditem);
                list.Remove(olditem);
                mtlist.Add(new ElementListItemMemento<FyItem>(list, index, olditem));
                list.Insert(index, newitem);
            }
            else
            {
                list.Add(newitem);
            }
            newitem.SetOwner(list);
            mtlist.Add(new ElementListItemMemento<FyItem>(list, list.IndexOf(newitem), newitem, false));
        }
    }
}
