/*
 * Base class of the fee settings commands. It finds the view, which is the command's own or else
 * the active document's expansion view when that is a BaseFeeConfigForm, and it exposes the view's
 * two trees, store and tables. Its helpers commit edits, focus rows, name new fee projects and
 * apply rate categories to a fee. GetSelectFyItem and GetParentFyItem turn the focused node into a
 * fee and its list, and derived commands remove rows through DeleteNodeElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.取费设置.Actions
{
    public abstract class FeeConfigViewAction : DocumentViewExpansionAction<BaseFeeConfigForm>
    {
        /// <summary>
        /// 操作的取费设置视图：命令的视图，否则当前工程的活动页（为取费设置页时）
        /// </summary>
        protected BaseFeeConfigForm DocumentView
        {
            get
            {
                // Once View holds a form it is kept. A null result, from no workspace or an active
                // view of another type, is looked up again on the next read.
                if (this.View == null && Global.AppWorkspace != null && Global.AppWorkspace.GetActiveDocumentWorkspace() != null)
                    this.View = Global.AppWorkspace.GetActiveDocumentWorkspace().ActiveExpansionView as BaseFeeConfigForm;
                return this.View;
            }
        }

        public cxTreeList ZhfyTreeList { get { return DocumentView.ZhfyTreeList; } }
        public cxTreeList ZhdjTreeList { get { return DocumentView.Zhdj_TreeList; } }
        public void CheckZhfyTreeList()
        {
            ZhfyTreeList.CloseEditor();
            ZhfyTreeList.UpdateCurrentNode(true);
        }

        public void CheckZhdjTreeList()
        {
            ZhdjTreeList.CloseEditor();
            ZhdjTreeList.UpdateCurrentNode(true);
        }

        public void FocuseZhfyNode(TreeListNode node)
        {
            ZhfyTreeList.quickSelectNode(node);
            FocuseZhfyList();
        }
        public void FocuseZhfyList()
        {
            DocumentView.RefreshFyMbZhChartView();
            ZhfyTreeList.Focus();
        }

        public void FocuseZhdjNode(TreeListNode node)
        {
            ZhdjTreeList.quickSelectNode(node);
            FocuseZhdjList();
        }
        public void FocuseZhdjList()
        {
            ZhdjTreeList.Focus();
        }
        public FlTable FlTable { get { return Store.FlTable; } }
        public FyTable Zhdj { get { return Store.Zhdj_Table; } }

        public string GetNewZhfyGcMc()
        {
            // The count of "取费设置" entries is taken per array, and the largest plus one is used, so
            // counts 2 and 3 give "工程取费4". Max throws when AllArrays is empty.
            int len = Store.Config.AllArrays.Max(p => p.StaticInfo.Count("取费设置"));
            return "工程取费" + (len + 1);
        }

        /// <summary>
        /// Both properties run GetSelectFyItem and return one of its outputs. SelectFyItem is null
        /// when the focused node has children.
        /// </summary>
        public FyItem SelectFyItem
        {
            get
            {
                TreeListNode node;
                FyList list;
                FyItem selectItem;
                GetSelectFyItem(out node, out list, out selectItem);
                return selectItem;
            }
        }
        public TreeListNode SelectFyItemNode
        {
            get
            {
                TreeListNode node;
                FyList list;
                FyItem selectItem;
                GetSelectFyItem(out node, out list, out selectItem);
                return node;
            }
        }

        public void SetFyItemBl(FyItem fyItem, FyList fyList)
        {
            FlList flList = new FlList();
            // Keeps fyList's rate entries whose 费用分类 equals fyItem.bFl and whose TjList is empty
            // or has an entry in Store.JsList.
            flList.AddRange(fyList.FlList.Where(x => x.费用分类 == fyItem.bFl && (x.TjList.Count == 0 || x.TjList.Any(y => Store.JsList.Contains(y)))));
            // The value type and class choose the method. 基数单价 with class 一 recomputes its labour
            // rows from RgCost, 二 uses FlList.SetBl, and 三 to 七 use set_bfl_bl on the list. 比例 or
            // an empty type uses FlList.SetBl, and 比例(不计税) uses FlList.set_bfl_bl. Any other type
            // or class changes nothing.
            switch (fyItem.ValueType)
            {
                case "基数单价":
                    switch (fyItem.费用分类)
                    {
                        case "一":
                            fyItem.lyRgf.ForEach(p => p.DataList.ForEach(q => q.sUnitPrice = ""));
                            fyItem.lyRgf.ForEach(p => p.DataList.ForEach(q => q.UnitPrice = q.QdItem.RgCost.ToDecimal()));
                            // Je is the full RgCost when sfl is "0"; otherwise it is RgCost times
                            // ConvertFl(sfl) / 100, passed through ToDecimal2. For example, RgCost
                            // 200 and a converted rate of 15 give 30.
                            fyItem.lyRgf.ForEach(p => p.DataList.ForEach(q => q.Je = q.sfl == "0" ? q.QdItem.RgCost.ToDecimal() : (q.QdItem.RgCost.ToDecimal() * q.ConvertFl(q.sfl) / 100).ToDecimal2()));
                            fyItem.lyRgf.ForEach(p => p.DataList.ForEach(q => q.JeFrom = CSLib.utility.GetCellLocation(ZhfyTreeList, 3, 0, q.UnitPrice.ToString())));
                            // SetBl runs after all the labour rows have their price and amount.
                            fyItem.SetBl();
                            break;
                        case "二":
                            fyList.FlList.SetBl(fyItem);
                            break;
                        case "三":
                        case "四":
                        case "五":
                        case "六":
                        case "七":
                            fyList.set_bfl_bl(fyItem);
                            break;
                    }
                    break;
                case "":
                case "比例":
                    switch (fyItem.费用分类)
                    {
                        case "一":
                        case "二":
                        case "三":
                        case "四":
                        case "五":
                        case "六":
                        case "七":
                            fyList.FlList.SetBl(fyItem);
                            break;
                    }
                    break;
                case "比例(不计税)":
                    switch (fyItem.费用分类)
                    {
                        case "一":
                        case "二":
                        case "三":
                        case "四":
                        case "五":
                        case "六":
                        case "七":
                            fyList.FlList.set_bfl_bl(fyItem);
                            break;
                    }
                    break;
            }
        }

        public void SetFyItemBh(FyItem fyItem, FyList fyList)
        {
            // Enumerating fyList yields FyList elements, and every matching one is processed, not
            // only the first.
            foreach (FyList item in fyList)
            {
                // Only lists whose code equals the fee's bh_jsjc, and whose class is empty or
                // equal to the fee's, get SetFyItemBl.
                if (item.费用代码 == fyItem.bh_jsjc)
                {
                    if (item.费用分类 == "" || item.费用分类 == fyItem.费用分类)
                        SetFyItemBl(fyItem, item);
                }
            }
        }

        #region GetSelectFyItem
        /// <summary>
        /// A node with children must show an FyList, which is returned with a null selectItem. A
        /// leaf must show an FyItem under a parent that shows an FyList. node is always the focused
        /// node; on false the other outputs are not to be used.
        /// </summary>
        public bool GetSelectFyItem(out TreeListNode node, out FyList list, out FyItem selectItem)
        {
            node = ZhfyTreeList.FocusedNode;
            if (node.Nodes.Count > 0)
            {
                selectItem = null;
                list = node.GetDisplayElement() as FyList;
                if (list == null)
                {
                    return false;
                }
            }
            else
            {
                list = null;
                selectItem = node.GetDisplayElement() as FyItem;
                if (selectItem == null)
                {
                    return false;
                }
                TreeListNode parentNode = node.ParentNode;
                if (parentNode == null)
                {
                    return false;
                }
                list = parentNode.GetDisplayElement() as FyList;
                if (list == null)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 1、先获取选中节点
        /// 2、1)选中节点有子节点则为费用条目列表
        ///    2)选中节点无子节点则为费用条目
        /// 
        /// 获取父级费用条目
        /// </summary>
        public bool GetParentFyItem(out TreeListNode node, out FyList list, out FyItem selectItem)
        {
            node = ZhfyTreeList.FocusedNode;
            if (node.Nodes.Count > 0)
            {
                selectItem = null;
                list = node.GetDisplayElement() as FyList;
                if (list == null)
                {
                    return false;
                }
            }
            else
            {
                list = null;
                selectItem = node.GetDisplayElement() as FyItem;
                if (selectItem == null)
                {
                    return false;
                }
                TreeListNode parentNode = node.ParentNode;
                if (parentNode == null)
                {
                    return false;
                }
                // Unlike GetSelectFyItem, node moves to the parent for a leaf.
                node = parentNode;
                list = node.GetDisplayElement() as FyList;
                if (list == null)
                {
                    return false;
                }
                FyList parentList = list;
                // selectItem becomes the list's item whose code equals 依据code, not the focused
                // fee. For example, focusing any fee of a list whose 依据code is X yields the item
                // coded X, and with no such item false is returned.
                selectItem = parentList.DataList.FirstOrDefault(x => x.费用代码 == parentList.依据code);
                if (selectItem == null)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// 视图的数据（取费模板、费率表）
        /// </summary>
        public BaseFeeConfigStore Store
        {
            // Needs a resolved view; with none, DocumentView is null and reading Store fails.
            get { return DocumentView.Store; }
        }

        /// <summary>
        /// 移去节点：示出费用的节点从树上移去（费用已假删除，仍在其列表中）；其他节点不动
        /// </summary>
        protected void DeleteNodeElement(cxTreeListNode node)
        {
            if (node.GetDisplayElement() is FyItem)
                ZhfyTreeList.DeleteNode(node);
        }
    }
}
