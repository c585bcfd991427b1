/*
 * Replaces a 造价汇总 child with a copy of the selected fee, across the C item and every table from
 * ListAllZjhz. PerformAction builds one memento per same-named target and groups them. Each
 * memento's first delegate runs AddActionExtand, which deletes the target, inserts the copy, and
 * appends a memento that deletes the copy and shows a hidden original again. Its second delegate
 * clears the target's Deleted flag.
 */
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
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            FyItem item = GetFirstDocumentAsT(workspace) == null ? null : FyView.GetCurFyItem();
            if (item != null)
            {
                // The parent is searched across ListAll, so a parent at any depth is found.
                FyItem fyItem = FyView.FyTable.ListAll.Find(q=>q.Code== item.Pcode);
                bool isExe = fyItem != null && fyItem.Objname == "造价汇总" && fyItem.Code.Length > 2 && item.Code.Length > 6;
                //项目名称长度大于2,费用编辑长度大于6为合规数据
                //其他费用属于项目名称，造价汇总属于费用编辑
                if (isExe && item.Fylb == "费用其他")
                {
                    List<IMemento> mtlist = new List<IMemento>();
                    //造价汇总及插入到所有分项已经在变更，无法获得变动后的前后节点

                    FyItem zjhzitem = FyView.FyTable.FyItems.Find(p => p.Code == "C");

                    // Targets are matched by name, not by code. Without a top-level C item, or
                    // without a child of that name, only the other tables are covered.
                    FyItem fyItem1 = zjhzitem == null ? null : zjhzitem.FyItems.Find(p => p.Objname == item.Objname);
                    if (fyItem1 != null)
                        mtlist.Add(new Memento(workspace,
                            () =>
                            {
                                AddActionExtand(fyItem1, mtlist);
                            },
                            () =>
                            {
                                fyItem1.Deleted = false;
                            }, fyItem1));

                    // Each table returned by ListAllZjhz contributes at most one memento, for its
                    // first item bearing the selected name.
                    foreach (var f in FyTable.ListAllZjhz(workspace.Document))
                    {
                        FyItem newfyItem = f.ListAll.Find(p => p.Objname == item.Objname);
                        if (newfyItem != null)

                            mtlist.Add(new Memento(workspace,
                                () =>
                                {
                                    AddActionExtand(newfyItem, mtlist);
                                },
                                () =>
                                {
                                    newfyItem.Deleted = false;
                                }, newfyItem));
                    }
                    // mtlist is handed on as one group, and AddActionExtand later appends to this
                    // same list instance.
                    return new ElementHistoryMementoGroup(ExecuteCmd, mtlist);

                }
            }

            return null;
        }
        /// <summary>
        /// Deletes curFyItem, then gives a clone of the selected item curFyItem's parent code. If
        /// the top-level 费用其他 item already has a child with the clone's code, that child is hidden
        /// and the clone joins the table's top-level list. Otherwise PatchCode recodes the clone
        /// and it is added to curFyItem's own list.
        /// </summary>
        private void AddActionExtand(FyItem curFyItem, List<IMemento> mtlist)
        {
            FyItem item = FyView.GetCurFyItem();
            FyItem newitem = item.Clone() as FyItem;
            curFyItem.DeleteElement();
            if (newitem != null)
            {
                newitem.Pcode = curFyItem.Pcode;

                if (newitem.ElementState == ElementState.Original)
                    newitem.ElementState = ElementState.Modified;

                var list =
                   FyView.FyTable.FyItems.Find(p => p.Objname == "费用其他")
                       ?.FyItems;
                if (list != null && list.Any(p => p.Code == newitem.Code))
                {
                    FyItem olditem =
                        list.Find(p => p.Code == item.Code);
                    olditem.SetPropertyValue(Element.Propertyname_IsVisble, false);
                    FyView.FyTable.FyItems.Add(newitem);
                }
                else
                {
                    PatchCode(newitem);
                    ((FyList)curFyItem.OwnerAsElementList()).Add(newitem);
                }

                FyView.FyTable.SortChildNode(FyView.FyTable.FyItems);

                curFyItem.Addd(newitem);
            }

            mtlist.Add(new Memento(null, () =>
            {
                foreach (var child  in newitem.FyItems)
                {
                 
                    child.DeleteElement();//重做状态下可删除原有mementoItem（因造价汇总开始为先修改codeb在Deleted）
                }
                newitem.DeleteElement();

                // Looks for a hidden item named 费用其他 that holds a child with the copy's code, and
                // makes that child visible again.
                FyItem olditem = FyView.FyTable.FyItems.Where(p =>
                    p.Objname == "费用其他" && p.FyItems.Any(m => m.Code == newitem.Code) && p.Visible == false).FirstOrDefault()?.FyItems.FirstOrDefault(x => x.Code == newitem.Code);
                if (olditem != null) olditem.Visible = true;
            }));
        }

        /// <summary>
        /// Codes a copy put beside another table's fee under that fee's parent code: the parent
        /// code, "-" and the copy's name.
        /// </summary>
        private void PatchCode(FyItem newitem)
        {
            // Example: Pcode C and name 管理费 give the code C-管理费.
            newitem.Code = string.Format("{0}-{1}", newitem.Pcode, newitem.Objname);
        }
    }
}
