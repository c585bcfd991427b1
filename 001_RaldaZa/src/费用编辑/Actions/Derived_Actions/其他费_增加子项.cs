/*
 * Adds a child under an 其他费用 fee. If the selected item's parent is 其他费用 and both codes are long
 * enough, a memento clones the parent, files the clone under the parent's code and rebases known
 * child codes onto the new code. Otherwise a KZJ document gets a blank J-其他费用- item under the
 * selected item, and an item outside an 其他费用 parent gets an inserted child. AddActionExtand copies
 * the selected item into a given fee and queues a memento that deletes the copy.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.其他费_增加子项")]
    public class 其他费_增加子项 : FeeViewAction< IBaseFeeFormExpansion>
    {
        /// <summary>
        /// The selected item must sit under "其他费用". In that case the parent is cloned and its child
        /// codes are rebased. Otherwise, in the KZJ fee view only, a blank "J-其他费用-" item is added;
        /// elsewhere a fee of no "其他费用" group (one the page added) gets a new sub-fee.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // A missing document yields a null item, so the action returns null.
            FyItem item = GetFirstDocumentAsT(workspace) == null ? null : FyView.GetCurFyItem();
            if (item != null)
            {
                FyItem fyItem = FyView.FyTable.FyItems.Where(q => q.Code == item.Pcode).FirstOrDefault();
                // Example: a parent named 其他费用 with code F-其他费用 (6 characters) and an item coded
                // F-其他费用-管理费 (10 characters) pass both length tests.
                bool isExe = fyItem != null && fyItem.Objname == "其他费用" && fyItem.Code.Length > 2 && item.Code.Length > 6;
                if (isExe)
                    return new Memento(workspace,
                        null,
                        () =>
                        {
                            // The clone is made from the parent fyItem, not from the selected
                            // item, and all of this work runs inside the memento's delegate.
                            FyItem newitem = fyItem.Clone() as FyItem;

                            if (newitem != null)
                            {
                                newitem.ElementState = ElementState.New;
                                newitem.Pcode = fyItem.Code;
                                newitem.Fylb = "费用其他";
                                // Example: a parent coded F-其他费用 and named 其他费用 gives the clone
                                // the code F-其他费用-其他费用.
                                newitem.Code = string.Format("{0}-{1}", newitem.Pcode, newitem.Objname);
                                // Pcode is the parent code, which isExe requires to exceed 2
                                // characters, so this test holds whenever this branch runs.
                                if (newitem.Code.Length > 2)
                                {
                                    // Each lookup finds a cloned child coded as the parent code
                                    // plus a fixed suffix and moves it onto the new code. For
                                    // example, F-其他费用-政府指导价_人工 becomes F-其他费用-其他费用-政府指导价_人工. A
                                    // child that is not found is skipped.
                                    FyItem fycode1 = newitem.FyItems.FirstOrDefault(p => p.Code == String.Concat(newitem.Pcode, "-政府指导价_人工"));
                                    if(fycode1!=null)
                                        fycode1.Code= String.Concat(newitem.Code, "-政府指导价_人工");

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

                                    // These four lookups match a fixed E-其他费用- prefix instead of
                                    // the parent code. The first match gets the new code plus the
                                    // suffix written here.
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

                                // Addd is called with the clone and then with the parent. The
                                // table is sorted only after both calls, and the view is refreshed
                                // last.
                                item.Addd(newitem);
                                item.Addd(fyItem);
                                FyView.FyTable.SortChildNode(FyView.FyTable.FyItems);
                                FyView.RefreshView();                              
                            }
                        });

                else
                {
                    // q is true only when a document exists and IsKzjGc reports it as a KZJ
                    // project.
                    var q = workspace.Document != null && workspace.Document.IsKzjGc();
                    // Besides KZJ, the command name must equal this command's own name for the
                    // blank item to be added.
                    if(q&&this.CmdName=="费用编辑.其他费_增加子项")
                        return new Memento(workspace,
                            null,
                            () =>
                            {
                                // The blank item starts with code J-其他费用-, zero amounts, the 费用其他
                                // category and the selected item's code as its parent code.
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
                                        // The state machine's predicate is true only for an
                                        // element whose IsVisble property equals true.
                                        if (x.GetPropertyValue(Element.Propertyname_IsVisble).Equals(true)) return true;
                                        else return false;
                                    }),
                                };

                                newitem.ElementState = ElementState.New;

                                item.Addd(newitem);

                                FyView.FyTable.SortChildNode(FyView.FyTable.FyItems);
                                FyView.RefreshView();
                            });
                    // A fee of no 其他费用 group (one the page added) gets a new sub-fee, its last (a step).
                    FyItem owner = item.Parent as FyItem;
                    // Reached for non-KZJ documents or other command names. An item whose parent
                    // is an FyItem named 其他费用 falls through to null.
                    if (owner == null || owner.Objname != "其他费用")
                        return Added(item.FyItems.Insert());
                }
            }
            return null;
        }
        /// <summary>
        /// Clones the selected item, not curFyItem, and gives the copy curFyItem's parent code. The
        /// copy is added to the F-其他费用 template item when present, and to curFyItem's list and
        /// node. The memento queued onto mtlist removes the copy from the template, deletes its
        /// 费用其他 children, then deletes the copy.
        /// </summary>
        private void AddActionExtand(FyItem curFyItem, List<IMemento> mtlist)
        {
            FyItem item = FyView.GetCurFyItem();
            FyItem newitem = item.Clone() as FyItem;

            if (newitem != null)
            {
                newitem.Pcode = curFyItem.Pcode;

                // Only an Original state becomes Modified; New or other states are kept as cloned.
                if (newitem.ElementState == ElementState.Original)
                    newitem.ElementState = ElementState.Modified;


                FyItem fyitem = FyView.FyTable.FyItems.Where
                    (p => p.Objname == "其他费用" && p.Code == "F-其他费用")
                    .FirstOrDefault();
                
                if(fyitem!=null)
                    fyitem.FyItems.Add(newitem);//添加到样板

                curFyItem.FyItems.Add(newitem);
                curFyItem.Addd(newitem);

                FyView.FyTable.SortChildNode(FyView.FyTable.FyItems);

                mtlist.Add(new Memento(null, () =>
                {
                    if (newitem != null)
                    {
                        if (fyitem != null) fyitem.FyItems.Remove(newitem);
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
