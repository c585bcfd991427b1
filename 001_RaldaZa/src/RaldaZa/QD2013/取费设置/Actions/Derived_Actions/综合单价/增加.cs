/*
 * Adds a new fee item to the fee tree. It takes one of two paths, chosen by whether the element
 * that the parent node's column_6 value maps to in Store.ElementMap has a parent other than
 * Store.config. On the first path GetParentFyItem supplies the parent list and its basis item.
 * Otherwise the focused node's FyList is used: a TemplateListFile template gets two FyLib items
 * and rebuilt top rows, while other templates go through GetSelectFyItem. New items come from
 * FeeConfigFileIO.CreateNewItem and are placed with DocumentView.AddElement. When no fee was
 * selected, the new row is moved under the list's node with a callback that sets fee codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 增加命令
    /// </summary>
    [Cmd("取费设置.增加")]
    public class 增加 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                // Branches on whether the element that the parent node's column_6 key maps to is
                // owned by something other than Store.config. A top row (a list of the template) has
                // no parent node: it stands under the template itself.
                if (ZhfyTreeList.FocusedNode.ParentNode != null && Store.ElementMap[ZhfyTreeList.FocusedNode.ParentNode.GetDisplayValue(ZhfyTreeList.Columns["column_6"]).ToStr()].Parent != Store.config)
                {
                    TreeListNode parentNode;
                    FyList selList;
                    FyItem selectItem;
                    // For a focused fee, GetParentFyItem steps up to the parent list and selects
                    // the item whose code equals the list's 依据code. When no such item exists it
                    // returns false, and the action returns null.
                    if (GetParentFyItem(out parentNode, out selList, out selectItem))
                    {
                        FyItem newItem = FeeConfigFileIO.CreateNewItem();
                        bool handle;
                        // A code is issued by Store.GetID("1", "FY") only when an item is selected
                        // and the new item has an empty code. Only then is the item put into
                        // selList here, and handle records that this happened.
                        if (selectItem != null && newItem.费用代码 == "")
                        {
                            newItem.费用代码 = Store.GetID("1", "FY");
                            handle = true;
                            selList.DataList.Add(newItem);
                        }
                        else
                        {
                            handle = false;
                        }
                        // AddElement is given the focused node's parent as the tree position in
                        // both cases.
                        DocumentView.AddElement(newItem, selList, ZhfyTreeList.FocusedNode.ParentNode);
                        // With no selected item, the focused node shows a list, and the new row is
                        // moved under that list's node afterwards.
                        if (selectItem == null)
                        {
                            #region SetValueHandle
                            // Runs as the MoveNode callback. With handle set, items carrying the
                            // list's 依据code take the code stored under "gc_gczjdlywqh", and that
                            // entry is removed. Otherwise the new item takes 依据code as its code.
                            Action SetValueHandle = () =>
                            {
                                if (handle)
                                {
                                    selList.DataList.Where(x => x.费用代码 == selList.依据code).ToList().ForEach(p =>
                                    {
                                        p.费用代码 = selList.StaticInfo.Get("gc_gczjdlywqh").ToStr();
                                    });
                                    selList.StaticInfo.Remove("gc_gczjdlywqh");
                                }
                                else
                                {
                                    newItem.费用代码 = selList.依据code;
                                }
                            };
                            #endregion
                            DocumentView.MoveNode(ZhfyTreeList.FocusedNode, ZhfyTreeList.GetNodeByElement(selList), SetValueHandle);
                        }
                        return Store.CreateMemento();
                    }
                }
                else
                {
                    TreeListNode parentNode;
                    FyList selList;
                    FyItem selectItem;
                    // On this path the focused row itself is expected to show an FyList.
                    selList = ZhfyTreeList.FocusedNode.GetDisplayElement() as FyList;
                    if (Store.enumFeeTemplateType == enumFeeTemplateInfoType.TemplateListFile)
                    {
                        #region press
                        // Two fresh items from FyLib.get_new_item are appended to the list.
                        FyItem newItem = CSLib.Utility.FyLib.get_new_item();
                        selList.DataList.Add(newItem);
                        selList.DataList.Add(CSLib.Utility.FyLib.get_new_item());
                        // The first child of each top row loses its children, and each top row's
                        // element is then inserted again with the "fy" tag, which rebuilds the
                        // rows with the new items.
                        this.ZhfyTreeList.Nodes.ToList().ForEach(p => p.Nodes[0].Nodes.Clear());

                        this.ZhfyTreeList.Nodes.ToList().ForEach(
                            p =>
                            {
                                this.DocumentView.InsertElementNode(p.GetDisplayElement(), null, 0, "fy");
                            });
                        return Store.CreateMemento();
                        #endregion
                    }
                    else
                    {
                        // These are the same steps as the first path, but through GetSelectFyItem,
                        // which keeps the focused fee and its own list instead of the parent's
                        // basis item.
                        if (GetSelectFyItem(out parentNode, out selList, out selectItem))
                        {
                            FyItem newItem = FeeConfigFileIO.CreateNewItem();
                            bool handle;
                            if (selectItem != null && newItem.费用代码 == "")
                            {
                                newItem.费用代码 = Store.GetID("1", "FY");
                                handle = true;
                                selList.DataList.Add(newItem);
                            }
                            else
                            {
                                handle = false;
                            }
                            DocumentView.AddElement(newItem, selList, ZhfyTreeList.FocusedNode.ParentNode);
                            if (selectItem == null)
                            {
                                #region SetValueHandle
                                Action SetValueHandle = () =>
                                {
                                    if (handle)
                                    {
                                        selList.DataList.Where(x => x.费用代码 == selList.依据code).ToList().ForEach(p =>
                                        {
                                            p.费用代码 = selList.StaticInfo.Get("gc_gczjdlywqh").ToStr();
                                        });
                                        selList.StaticInfo.Remove("gc_gczjdlywqh");
                                    }
                                    else
                                    {
                                        newItem.费用代码 = selList.依据code;
                                    }
                                };
                                #endregion
                                DocumentView.MoveNode(ZhfyTreeList.FocusedNode, ZhfyTreeList.GetNodeByElement(selList), SetValueHandle);
                            }
                            return Store.CreateMemento();
                        }
                    }
                }
                // Reached when the item lookup fails, so no memento is made.
                return null;
            });
        }
    }
}
