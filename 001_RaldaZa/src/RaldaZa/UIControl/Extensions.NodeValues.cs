/*
 * Adds helpers to the DevExpress tree list for reading node values through the grid or the node
 * itself, for finding the object a node is bound to through its Tag or data record, and for a
 * second per-node tag. It also copies the node tree into WinForms TreeNodes and pushes checkbox
 * state up the hierarchy. The extension blocks add properties, while the static methods work on a
 * node alone, except where they reach node.TreeList for its columns. The only state kept here is
 * the weak table behind Tag2. TreeListUtils adds helpers for panels and items that do not touch
 * the tree.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 表格扩展属性：节点的取值、绑定对象与勾选
    /// </summary>
    public static partial class TreeListExtension
    {
        /// <summary>
        /// 节点的第二个标记对象（节点自身只有一个 Tag）
        /// </summary>
        private static readonly ConditionalWeakTable<TreeListNode, StrongBox<object>> nodeTags2 = new ConditionalWeakTable<TreeListNode, StrongBox<object>>();

        /// <summary>
        /// Properties in this block are added to every TreeListNode; node is the instance they are
        /// read on.
        /// </summary>
        extension(TreeListNode node)
        {
            /// <summary>
            /// 节点的第二个标记对象
            /// </summary>
            public object Tag2
            {
                get
                {
                    StrongBox<object> box;
                    // TryGetValue is used instead of GetOrCreateValue, so reading an unset Tag2
                    // returns null without adding an entry; the weak table drops an entry once its
                    // node is collected.
                    return nodeTags2.TryGetValue(node, out box) ? box.Value : null;
                }
                // The first set creates the box for the node and later sets overwrite its value;
                // setting null keeps the entry, holding a null value.
                set { nodeTags2.GetOrCreateValue(node).Value = value; }
            }

            /// <summary>
            /// 节点在同级节点中的位置
            /// </summary>
            public int HierarchyIndex
            {
                // Index is the position among siblings under the same parent, e.g. 0 for the first
                // child.
                get { return node.Index; }
            }

            /// <summary>
            /// 节点及其下各级的记录树（各记录的文字为节点第一列的显示文字）
            /// </summary>
            public TreeNode RecordS
            {
                get
                {
                    // The text comes from column 0; a node outside a tree, or in a tree with no
                    // columns, gets empty text instead of calling GetDisplayText.
                    TreeNode record = new TreeNode(node.TreeList != null && node.TreeList.Columns.Count > 0 ? node.GetDisplayText(0) : string.Empty);
                    // Depth-first recursion: each child builds its own subtree through RecordS, so
                    // sibling order and nesting match the tree list, and a leaf yields a TreeNode
                    // with no children.
                    foreach (TreeListNode child in node.Nodes)
                    {
                        record.Nodes.Add(child.RecordS);
                    }
                    return record;
                }
            }
        }

        extension(TreeListColumn column)
        {
            /// <summary>
            /// 列在表格列集合中的位置
            /// </summary>
            public int ColumnIndex
            {
                // AbsoluteIndex is the column's position in the Columns collection, not its
                // visible order.
                get { return column.AbsoluteIndex; }
            }

            /// <summary>
            /// 列名（列的标题）
            /// </summary>
            public string ColumnName
            {
                get { return column.Caption; }
            }

            /// <summary>
            /// 列所在表头（Band）在表格表头集合中的位置；-1 为不属于任何表头
            /// </summary>
            public int BandIndex
            {
                get { return column.ParentBand == null ? -1 : column.ParentBand.Index; }
                set
                {
                    // A negative value detaches the column from its band and does nothing if it
                    // has none; any other value adds the column to that band of its own tree, so
                    // the column must belong to a tree.
                    if (value < 0)
                    {
                        if (column.ParentBand != null)
                            column.ParentBand.Columns.Remove(column);
                        return;
                    }
                    column.TreeList.Bands[value].Columns.Add(column);
                }
            }
        }

        /// <summary>
        /// 节点集合中（不含下级）Tag 为指定对象的第一个节点，没有时为空
        /// </summary>
        public static TreeListNode _GetNodeBytag(this TreeListNodes nodes, object tag)
        {
            // Only the collection's own nodes are searched, in order; object.Equals lets a null
            // tag match the first node whose Tag is null, and boxed value types match by value.
            foreach (TreeListNode node in nodes)
                if (Equals(node.Tag, tag))
                    return node;
            return null;
        }

        /// <summary>
        /// 节点绑定的对象：节点的 Tag，否则节点的数据行
        /// </summary>
        public static object GetItem(this TreeListNode node)
        {
            // Tag takes priority over DataRecord, the opposite order from GetVirtualRow.
            return node.Tag ?? node.DataRecord;
        }

        /// <summary>
        /// 节点显示的元素（节点的 Tag）
        /// </summary>
        public static object GetDisplayElement(this TreeListNode node)
        {
            return node.Tag;
        }

        /// <summary>
        /// 节点的数据行（虚拟模式下表格为节点提供的行对象），没有时为节点的 Tag
        /// </summary>
        public static object GetVirtualRow(this TreeListNode node)
        {
            // DataRecord is checked first, so for a node that has both, GetItem returns the Tag
            // while this returns the row.
            return node.DataRecord ?? node.Tag;
        }

        /// <summary>
        /// 节点指定字段的显示值：表格有该字段的列时按表格的取值（含取值事件），否则取节点的值
        /// </summary>
        public static object GetNodeValue(this TreeListNode node, string fieldName)
        {
            TreeList treeList = node.TreeList;
            // ColumnByFieldName returns null when no column is bound to the field; in that case
            // the value is read from the node directly.
            if (treeList != null && treeList.Columns.ColumnByFieldName(fieldName) != null)
                return treeList.GetNodeValue(node, fieldName);
            return node.GetValue(fieldName);
        }

        /// <summary>
        /// 设置节点指定字段的值
        /// </summary>
        public static void SetNodeValue(this TreeListNode node, string fieldName, object value)
        {
            node.SetValue(fieldName, value);
        }

        /// <summary>
        /// 节点指定字段的值，DBNull 视为空
        /// </summary>
        public static object GetValueEx(this TreeListNode node, string fieldName)
        {
            object value = node.GetValue(fieldName);
            // Only DBNull is turned into null; every other value, including an empty string, is
            // returned unchanged.
            return value is DBNull ? null : value;
        }

        /// <summary>
        /// 节点指定字段的布尔值：空、DBNull 与不能识别的文字为 false，数字非 0 为 true
        /// </summary>
        public static bool GetBool(this TreeListNode node, string fieldName)
        {
            object value = node.GetValue(fieldName);
            // Checks run in order: null or DBNull, then bool, then string, then any IConvertible.
            // Trace: " True " trims to "True" and parses as true; "0.5" fails the bool parse but
            // parses as a non-zero number, giving true; "yes" fails both and gives false.
            if (value == null || value is DBNull)
                return false;
            if (value is bool)
                return (bool)value;
            if (value is string)
            {
                string text = ((string)value).Trim();
                bool result;
                if (bool.TryParse(text, out result))
                    return result;
                double number;
                return double.TryParse(text, out number) && number != 0;
            }
            if (value is IConvertible)
                return Convert.ToDouble(value) != 0;
            return false;
        }

        /// <summary>
        /// 勾选节点，并按子节点的勾选情况逐级更新上级节点：全部勾选为勾选，部分勾选为不确定
        /// </summary>
        public static void HierarchyCheckState(this TreeListNode node)
        {
            // The node's own children are left unchanged; only the node and its ancestors are set.
            node.CheckState = CheckState.Checked;
            // Walks up to the root, so each parent is recomputed after the level below it has been
            // updated, and an Indeterminate child keeps every ancestor at least Indeterminate.
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                int checkedCount = 0;
                bool partly = false;
                foreach (TreeListNode child in parent.Nodes)
                {
                    if (child.CheckState == CheckState.Checked)
                        checkedCount++;
                    else if (child.CheckState == CheckState.Indeterminate)
                        partly = true;
                }
                // Example: 3 children with 2 checked and 1 unchecked give Indeterminate; all 3
                // checked give Checked; none checked and none indeterminate give Unchecked.
                parent.CheckState = checkedCount == parent.Nodes.Count ? CheckState.Checked
                    : checkedCount > 0 || partly ? CheckState.Indeterminate : CheckState.Unchecked;
            }
        }

        /// <summary>
        /// 节点绑定的对象，作为所给类型（不是该类型时为 null）
        /// </summary>
        public static T GetItem<T>(this TreeListNode node) where T : class
        {
            // The as cast gives null when the bound object is missing or of another type, so
            // callers must test the result.
            return node.GetItem() as T;
        }

        /// <summary>
        /// 节点的文字：所给列（为 null 时各可见列）的显示文字，以分隔符连接；withChildren 时接上子节点的
        /// </summary>
        public static string NodeToString(this TreeListNode node, TreeListColumn column, bool withChildren, string separator)
        {
            var parts = new System.Collections.Generic.List<string>();
            // node.TreeList is dereferenced here, so the node must belong to a tree. With column
            // null, every visible column is used in collection order; otherwise only the column
            // equal to it.
            foreach (TreeListColumn c in node.TreeList.Columns)
                if (column == null ? c.Visible : c == column)
                {
                    string text = node.GetDisplayText(c);
                    // Empty display texts are left out so they add no extra separators.
                    if (!string.IsNullOrEmpty(text)) parts.Add(text);
                }
            if (withChildren)
                foreach (TreeListNode child in node.Nodes)
                    parts.Add(child.NodeToString(column, true, separator));
            return string.Join(separator, parts);
        }
    }

    /// <summary>
    /// 树表节点工具
    /// </summary>
    public static class TreeListUtils
    {
        /// <summary>
        /// 节点集合中的第一个节点，集合为空时为空
        /// </summary>
        public static TreeListNode GetFirstNode(TreeListNodes nodes)
        {
            return nodes.Count > 0 ? nodes[0] : null;
        }

        /// <summary>Shows every condition of a panel.</summary>
        public static void ExpandAll(System.Windows.Forms.Control panel)
        {
            foreach (System.Windows.Forms.Control c in panel.Controls)
                c.Visible = true;
        }

        /// <summary>Shows only the ticked conditions of a panel (and what is no tick box).</summary>
        public static void CollapseAll(System.Windows.Forms.Control panel)
        {
            foreach (System.Windows.Forms.Control c in panel.Controls)
                c.Visible = !(c is System.Windows.Forms.CheckBox) || ((System.Windows.Forms.CheckBox)c).Checked;
        }

        /// <summary>
        /// 刷新人工机械费调整: a ration's 人工调系 and 机械调系 take its unit-price conversion's 人工费 and 机械费 coefficients.
        /// </summary>
        public static void CalculateRgJxfFromRationXmItem(RaldaZa.QD2013.Model.XmItem xm)
        {
            // Copies Deds_2 into RgdxXs and Deds_3 into JxdxXs; nothing else on xm is changed.
            xm.RgdxXs = xm.Deds_2;
            xm.JxdxXs = xm.Deds_3;
        }
    }
}
