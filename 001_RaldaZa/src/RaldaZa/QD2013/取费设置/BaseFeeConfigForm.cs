/*
 * Shows a fee template as an editable tree and keeps the fee lists of Store.config in step with
 * it. Subclasses supply the trees and tables through virtual get-only properties; in this class
 * the trees read null, so filling and refreshing return at once until a subclass provides them and
 * Store is set. FillZhfy rebuilds the template tree, with one root per fee list and its visible
 * fees nested beneath, then redraws the unit-price tree from Store.Zhdj_Table. Each node keeps its
 * model object in Tag, and the add, insert, move and copy methods change the model list and the
 * nodes together.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;

using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;


namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// Shared base for fee configuration views. It exposes virtual get-only hooks for subclasses to
    /// override.
    /// </summary>
    public class BaseFeeConfigForm : BaseDocumentExpansionView
    {
        /// <summary>
        /// A get-only virtual property with no setter. A subclass can supply a value only by
        /// overriding it.
        /// </summary>
        public virtual RaldaZa.UIControl.cxTreeList OperatingTreeListForZhdj
        {
            get;
        }

        public virtual RaldaZa.UIControl.cxTreeList OperatingTreeListForGcPropList
        {
            get;
        }

        /// <summary>
        /// Returns a Point. The name refers to a form, but the type is a position.
        /// </summary>
        public virtual Point ShowManangerForm
        {
            get;
        }



        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 视图所示的费用表（综合单价表）
        /// </summary>
        public virtual FyTable FeeTable
        {
            get;
        }

        /// <summary>
        /// 视图所示的费率表
        /// </summary>
        public virtual FlTable FlTable
        {
            get;
        }

        #region 取费设置页的树
        /// <summary>
        /// 综合费用树（取费模板：各费用列表及其费用）
        /// </summary>
        public virtual RaldaZa.UIControl.cxTreeList ZhfyTreeList
        {
            // With null here FillZhfy returns without doing anything, and the editing methods,
            // which use this tree directly, need an override before they are called.
            get { return null; }
        }

        /// <summary>
        /// 综合单价树（综合单价表的费用及其金额）
        /// </summary>
        public virtual RaldaZa.UIControl.cxTreeList Zhdj_TreeList
        {
            get { return null; }
        }

        /// <summary>
        /// 费率明细树（企管费等费率）
        /// </summary>
        public virtual RaldaZa.UIControl.cxTreeList QdGridView
        {
            get { return null; }
        }

        /// <summary>
        /// 页的数据（取费模板、费率表）
        /// </summary>
        public BaseFeeConfigStore Store { get; protected set; }

        /// <summary>
        /// 模板详细信息（页上所示）
        /// </summary>
        public string templeteInfo { get; set; }

        /// <summary>
        /// 按取费模板重填综合费用树：每一费用列表一个根节点，其下为列表中显示的费用（含子费用）
        /// </summary>
        public void FillZhfy()
        {
            var tree = ZhfyTreeList;
            // Without a tree or a store nothing is rebuilt, and the unit-price tree is not
            // refreshed either.
            if (tree == null || Store == null)
                return;
            // Updates are batched, and EndUpdate sits in finally so the tree is unlocked even if
            // filling throws.
            tree.BeginUpdate();
            try
            {
                tree.ClearNodes();
                foreach (FyList list in Store.config)
                {
                    // A list's root node takes its key from the table that owns the list
                    // (TableOf), not from the list itself.
                    TreeListNode listNode = AppendElementNode(list, null, Store.config.TableOf(list));
                    foreach (FyItem item in list.ToList())
                        AppendItemNodes(item, listNode);
                }
                tree.ExpandAll();
            }
            finally
            {
                tree.EndUpdate();
            }
            RefreshFyMbZhChartView();
        }

        private void AppendItemNodes(FyItem item, TreeListNode parent)
        {
            // A hidden fee is skipped together with all its sub-items.
            if (!item.Visible)
                return;
            // A fee becomes a parent only when HasFyItems is true and its sub-item list has
            // entries; otherwise it gets a leaf node.
            bool hasChildren = item.HasFyItems() && item.FyItems.Count > 0;
            TreeListNode node = ZhfyTreeList.AppendNode(item, parent);
            // A node with children shows the list of its fee's sub-items; its row shows the fee.
            node.Tag = hasChildren ? (object)item.FyItems : item;
            // Must follow the Tag assignment because SetNodeKeys reads Tag; passing item keeps the
            // column_6 key on the fee even when Tag holds its sub-item list.
            SetNodeKeys(node, item);
            if (hasChildren)
                foreach (FyItem child in item.FyItems.ToList())
                    AppendItemNodes(child, node);
        }

        /// <summary>
        /// 在 parent 下（空时为根）加一节点示出 data（费用列表或费用）；其键（column_6）为 keyElement 在 ElementMap 中的键
        /// </summary>
        private TreeListNode AppendElementNode(object data, TreeListNode parent, Element keyElement)
        {
            var tree = ZhfyTreeList;
            TreeListNode node = tree.AppendNode(data, parent);
            // Tag is set first because SetNodeKeys reads it.
            node.Tag = data;
            SetNodeKeys(node, keyElement);
            return node;
        }

        private void SetNodeKeys(TreeListNode node, Element keyElement)
        {
            var tree = ZhfyTreeList;
            object data = node.Tag;
            // An explicit key element wins; otherwise the node's own data is used if it is an
            // Element.
            Element element = keyElement ?? data as Element;
            string key = element == null ? "" : Store.KeyOf(element);
            // Each column is written only if the tree has it, so trees with fewer columns still
            // work; column_0 starts false on every new node.
            if (tree.Columns["column_0"] != null) node.SetValue(tree.Columns["column_0"], false);
            if (tree.Columns["column_6"] != null) node.SetValue(tree.Columns["column_6"], key);
            if (tree.Columns["column_1"] != null)
            {
                var item = data as FyItem ?? element as FyItem;
                var arrays = Store.config.AllArrays;
                // column_1 is the 1-based position of the fee's first rate array in
                // Store.config.AllArrays, or 0 when there is no fee or it has no arrays. For
                // example, an array at index 2 gives 3; if IndexOf returns -1 for an array absent
                // from the config, the result is also 0.
                int index = item == null || item.FlList.AllArrays.Count == 0 ? 0 : arrays.IndexOf(item.FlList.AllArrays[0]) + 1;
                node.SetValue(tree.Columns["column_1"], index);
            }
        }

        /// <summary>
        /// 把费用加入列表（不在其中时）并在 parentNode 下示出，焦点移到新节点
        /// </summary>
        public TreeListNode AddElement(FyItem newItem, FyList list, TreeListNode parentNode)
        {
            // The Contains check keeps duplicates out of the list, which NodeAddChild relies on
            // because it adds the copy before calling here; a null list only adds the node.
            if (list != null && !list.Contains(newItem))
                list.Add(newItem);
            // The fee itself goes into Tag, so unlike AppendItemNodes its sub-items are not shown
            // as child nodes.
            TreeListNode node = AppendElementNode(newItem, parentNode, newItem);
            ZhfyTreeList.FocusedNode = node;
            RefreshFyMbZhChartView();
            return node;
        }

        /// <summary>
        /// 把元素的节点放到 parent 之下第 index 位（元素已有节点时先移去）；费用在其列表中随之移到同一位置。
        /// 费用列表（parent 为空）时其节点在根的第 index 位重建，其下为列表的费用。
        /// </summary>
        public TreeListNode InsertElementNode(object data, TreeListNode parent, int index, string kind = "")
        {
            var tree = ZhfyTreeList;
            // Removing the element's existing node first means reinserting it moves it rather than
            // showing it twice.
            TreeListNode old = tree.GetNodeByElement(data);
            if (old != null)
                tree.DeleteNode(old);
            // A fee keys on itself; a fee list keys on the table that owns it, as in FillZhfy.
            TreeListNode node = AppendElementNode(data, parent, data as Element ?? Store.config.TableOf(data as FyList));
            TreeListNodes siblings = parent == null ? tree.Nodes : parent.Nodes;
            // siblings already counts the new node, so the index is clamped to a valid slot: with
            // 3 siblings, 7 becomes 2 and -1 becomes 0.
            index = Math.Max(0, Math.Min(index, siblings.Count - 1));
            tree.SetNodeIndex(node, index);
            var list = data as FyList;
            // A fee list only gets its visible fees rebuilt under the new node; its place among
            // the other lists is not changed in the model.
            if (list != null)
            {
                foreach (FyItem item in list.ToList())
                    AppendItemNodes(item, node);
                return node;
            }
            var fyItem = data as FyItem;
            // The model list to reorder is the parent's Tag when that is a FyList, or else the
            // sub-item list of a parent fee.
            var owner = parent == null ? null : (parent.Tag as FyList ?? (parent.Tag is FyItem ? ((FyItem)parent.Tag).FyItems : null));
            if (fyItem != null && owner != null)
            {
                // The fee is taken out and put back just after the fee of the preceding sibling
                // node: if that fee sits at owner index 1 the fee goes to 2, and with no previous
                // node it goes to 0.
                owner.Remove(fyItem);
                TreeListNode prev = node.PrevNode;
                int at = prev == null ? 0 : owner.IndexOf(prev.Tag as FyItem) + 1;
                owner.Insert(Math.Max(0, Math.Min(at, owner.Count)), fyItem);
                // The new node starts empty, so the fee's sub-items are appended beneath it again.
                if (fyItem.HasFyItems())
                    foreach (FyItem child in fyItem.FyItems.ToList())
                        AppendItemNodes(child, node);
            }
            return node;
        }

        /// <summary>
        /// 把节点（及其费用）移到 target 之下（其列表的末尾），再执行 setValue
        /// </summary>
        public void MoveNode(TreeListNode node, TreeListNode target, Action setValue)
        {
            var item = node == null ? null : node.Tag as FyItem;
            var targetList = target == null ? null : (target.Tag as FyList ?? (target.Tag is FyItem ? ((FyItem)target.Tag).FyItems : null));
            if (item != null && targetList != null)
            {
                // The fee leaves its old list only when that list differs from the target, and it
                // is appended only if absent, so a move within one list keeps its model position.
                var from = item.OwnerAsList() as FyList;
                if (from != null && from != targetList)
                    from.Remove(item);
                if (!targetList.Contains(item))
                    targetList.Add(item);
                ZhfyTreeList.MoveNode(node, target);
            }
            // The callback runs even when nothing was moved.
            if (setValue != null)
                setValue();
        }

        /// <summary>
        /// 把元素（费用；费用表时为其各费用）各复制一份，加为节点所示列表（或费用的子费用）的末项并示出
        /// </summary>
        public TreeListNode NodeAddChild(Element element, TreeListNode node, string kind)
        {
            // Copies go into the node's Tag list or into the sub-item list of the node's fee; with
            // neither, nothing is copied and null is returned.
            var list = node == null ? null : (node.Tag as FyList ?? (node.Tag is FyItem ? ((FyItem)node.Tag).FyItems : null));
            var table = element as FyTable;
            // Only a single fee or a table's fees are copied; any other element yields no copies.
            var sources = element is FyItem ? new List<FyItem> { (FyItem)element }
                : table != null && table.FyItems != null ? table.FyItems.ToList() : new List<FyItem>();
            TreeListNode added = null;
            if (list == null)
                return null;
            foreach (var source in sources)
            {
                // Each copy takes AssignValue from its source, then BL, MC and Jsjc are set
                // explicitly.
                var copy = new FyItem();
                copy.AssignValue(source);
                copy.BL = source.BL;
                copy.MC = source.MC;
                copy.Jsjc = source.Jsjc;
                // AddElement finds the copy already in the list and does not add it again; it also
                // focuses the node and refreshes, so the last copy ends up focused and its node is
                // returned, or null when nothing was copied.
                list.Add(copy);
                added = AddElement(copy, list, node);
            }
            return added;
        }

        /// <summary>
        /// 重示一行的单元格
        /// </summary>
        public void RefreshRowCellValue(RaldaZa.UIControl.cxTreeList tree, TreeListNode node, string column)
        {
            if (tree != null)
                tree.Invalidate();
        }

        /// <summary>
        /// 重示综合单价树：综合单价表的各费用（显示的）
        /// </summary>
        public virtual void RefreshFyMbZhChartView()
        {
            var tree = Zhdj_TreeList;
            if (tree == null || Store == null)
                return;
            // The tree is cleared before the table is checked, so a missing table leaves it empty.
            tree.ClearNodes();
            if (Store.Zhdj_Table == null || Store.Zhdj_Table.FyItems == null)
                return;
            // Only visible top-level fees are listed, each as a root node with the fee in Tag;
            // sub-items are not shown.
            foreach (FyItem item in Store.Zhdj_Table.FyItems.ToList())
                if (item.Visible)
                    tree.AppendNode(item, null).Tag = item;
        }
        #endregion
    }
}
