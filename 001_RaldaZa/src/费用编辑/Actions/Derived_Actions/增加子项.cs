/*
 * Adds a sub-item to a fee. When the selected item's parent is named 其他费用 and the item is an
 * IsBdOtherFy fee, a memento clones the item and files the copy under it. Outside KZJ documents it
 * rebases known child codes, and in all cases it recodes every child of the item from the copy's
 * code. Otherwise a KZJ document gets a blank J-其他费用- item under the selected item.
 * AddActionExtand copies the selected item into a given fee and queues a memento that deletes the
 * copy.
 */
using RaldaZa.QD2013;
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
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // A missing document yields a null item, so the action returns null.
            FyItem item = GetFirstDocumentAsT(workspace) == null ? null : FyView.GetCurFyItem();
            if (item != null)
            {
                FyItem fyItem = FyView.FyTable.FyItems.Where(q => q.Code== item.Pcode).FirstOrDefault();
                // In a KZJ document, an item whose parent code matches no item in FyTable.FyItems
                // returns null before any branch.
                if(fyItem==null&&(workspace.Document != null && workspace.Document.IsKzjGc())) return null;
                // Unlike the 其他费_增加子项 test, no code lengths are checked here, but the item must be
                // an IsBdOtherFy fee.
                if (fyItem != null && fyItem.Objname == "其他费用"&& item.IsBdOtherFy)
                {
                    return new Memento(workspace,
                        null,
                        () =>
                        {
                        // Here the selected item itself is cloned, and the copy is filed under the
                        // item's own code.
                        FyItem newitem = item.Clone() as FyItem;

                        if (newitem != null)
                        {
                            newitem.ElementState = ElementState.New;
                            newitem.Pcode = item.Code;
                            newitem.Fylb = "费用其他";
                            // No separator is inserted. Item F-其他费用-管理费 named 管理费 gives the copy
                            // the code F-其他费用-管理费管理费.
                            newitem.Code = String.Concat(newitem.Pcode, item.Objname);
                            // Rebasing is skipped for KZJ documents. Since Pcode is the selected
                            // item's code, a cloned child such as F-其他费用-管理费-零星材料费 becomes the
                            // copy's code plus -零星材料费.
                            if (newitem.Code.Length > 2&&!(workspace.Document != null && workspace.Document.IsKzjGc()))
                            {
                                FyItem fycode1 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-政府指导价_人工"));
                                if (fycode1 != null)
                                    fycode1.Code = String.Concat(newitem.Code, "-政府指导价_人工");

                                FyItem fycode2 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-政府指导价_材料"));
                                if (fycode2 != null)
                                    fycode2.Code = String.Concat(newitem.Code, "-政府指导价_材料");

                                FyItem fycode3 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-特殊工程材料费"));
                                if (fycode3 != null)
                                    fycode3.Code = String.Concat(newitem.Code, "-特殊工程材料费");

                                FyItem fycode4 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-否-政府指导价_人工"));
                                if (fycode4 != null)
                                    fycode4.Code = String.Concat(newitem.Code, "-否-政府指导价_人工");

                                FyItem fycode5 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-否-政府指导价_材料"));
                                if (fycode5 != null)
                                    fycode5.Code = String.Concat(newitem.Code, "-否-政府指导价_材料");

                                FyItem fycode6 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-否-特殊工程材料费"));
                                if (fycode6 != null)
                                    fycode6.Code = String.Concat(newitem.Code, "-否-特殊工程材料费");

                                FyItem fycode7 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-零星材料费"));
                                if (fycode7 != null)
                                    fycode7.Code = String.Concat(newitem.Code, "-零星材料费");

                                FyItem fycode8 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-否-零星材料费"));
                                if (fycode8 != null)
                                    fycode8.Code = String.Concat(newitem.Code, "-否-零星材料费");

                                // These four lookups match a fixed E-其他费用- prefix, not the item's
                                // code.
                                FyItem fycode9 = newitem.FyItems.FirstOrDefault(p => p.Code.StartsWith("E-其他费用-办公生活家具购置费"));
                                if (fycode9 != null)
                                    fycode9.Code = String.Concat(newitem.Code, "-办公生活用家具购置费");

                                FyItem fycode10 = newitem.FyItems.FirstOrDefault(p => p.Code.StartsWith("E-其他费用-管理用具购置费"));
                                if (fycode10 != null)
                                    fycode10.Code = String.Concat(newitem.Code, "-管理用具购置费");

                                FyItem fycode11 = newitem.FyItems.FirstOrDefault(p => p.Code.StartsWith("E-其他费用-工具用具使用费-其中：其他可列入该项的费用"));
                                if (fycode11 != null)
                                    fycode11.Code = String.Concat(newitem.Code,
                                        "-工具用具使用费-其中：其他可列入该项的费用");

                                FyItem fycode12 = newitem.FyItems.FirstOrDefault(p => p.Code.StartsWith("E-其他费用-工器具购置费-其中：其他可列入该项的费用"));
                                if (fycode12 != null)
                                    fycode12.Code = String.Concat(newitem.Code,
                                        "-工器具购置费-其中：其他可列入该项的费用");

                            }

                            item.Addd(newitem);
                            // Each child in the item's FyItems is recoded as the copy's code, a
                            // hyphen and its own name with full-width colons removed. For example,
                            // a child named 零星材料费 gets F-其他费用-管理费管理费-零星材料费, and 其中：其他 yields a
                            // code ending in -其中其他.
                            item.FyItems.ToList().ForEach(p=>p.Code = string.Concat(newitem.Code, "-", p.Objname.Replace("：","")));
                         FyView.FyTable.SortChildNode(FyView.FyTable.FyItems);
                        
                            // KZJ documents call RefreshView with no argument; all others pass
                            // true.
                            var q =  workspace.Document != null && workspace.Document.IsKzjGc();
                            if (q)
                            {
                                FyView.RefreshView();
                            }
                            else
                            {
                                FyView.RefreshView(true);
                            }
                        }});

                }
                else
                {
                    // Only KZJ documents running under this command's own name get the blank item;
                    // every other case ends in null.
                    var q = workspace.Document != null && workspace.Document.IsKzjGc();
                    if (q&& this.CmdName == "费用编辑.增加子项")
                        return new Memento(workspace,
                            null,
                            () =>
                            {
                            // The blank item has code J-其他费用-, zero amounts, category 费用其他 and the
                            // selected item's code as parent code. Its state machine predicate is
                            // true only for elements whose IsVisble equals true.
                            FyItem newitem = new FyItem
                                {
                                    Code = "J-其他费用-",

                                    Yj1 = 0,
                                    Yj2 = 0,
                                    In_bj = 0,
                                    In_je = 0,
                                    True_je = 0,
                                    Fylb = "费用其他",

                                    Pcode = item.Code,
                                    TreeFowardStateMachine = new TreeFowardStateMachine(x =>
                                    {
                                        if (x.GetPropertyValue(Element.Propertyname_IsVisble).Equals(true)) return true;
                                        else return false;
                                    }),
                                };
                            

                                newitem.ElementState = ElementState.New;

                                item.Addd(newitem);

                                FyView.FyTable.SortChildNode(FyView.FyTable.FyItems);
                                FyView.RefreshView();
                            });
                }
            }

            return null;
        }
        /// <summary>
        /// Clones the selected item rather than curFyItem and gives the copy curFyItem's parent
        /// code, marking an Original copy Modified. The copy is added to the E-费用其他 template item
        /// when present, and to curFyItem. The memento queued onto mtlist takes the copy out of the
        /// template, deletes its children named 费用其他, and then deletes the copy.
        /// </summary>
        private void AddActionExtand(FyItem curFyItem, List<IMemento> mtlist)
        {
            FyItem item = FyView.GetCurFyItem();
            FyItem newitem = item.Clone() as FyItem;

            if (newitem != null)
            {
                newitem.Pcode = curFyItem.Pcode;

                if (newitem.ElementState == ElementState.Original)
                    newitem.ElementState = ElementState.Modified;
                FyItem fyitem = FyView.FyTable.FyItems.Where
                    (p => p.Objname == "费用其他"&&p.Code== "E-费用其他")
                    .FirstOrDefault();
                if (fyitem != null)
                    fyitem.FyItems.Add(newitem);//添加到样板

                // The copy is added both to curFyItem.FyItems and through Addd, before the whole
                // table is sorted.
                curFyItem.FyItems.Add(newitem);
                curFyItem.Addd(newitem);

                FyView.FyTable.SortChildNode(FyView.FyTable.FyItems);

                mtlist.Add(new Memento(null, () =>
                {
                    if (newitem != null)
                    {
                        if (fyitem != null)
                            fyitem.FyItems.Remove(newitem);
                        //费用汇总将删掉的子节点添加回去，导致redo时还能修改(原因是这里只删除了newitem，没有删除其子节点)
                        var clones = newitem.FyItems.Where(p => p.Objname == "费用其他").ToList();
                        if (clones.Count > 0)
                        {
                            foreach (var clone in clones)
                                clone.DeleteElement();
                        }
                     
                        newitem.DeleteElement();
                    }
                }));
            }
        }
    }
}
