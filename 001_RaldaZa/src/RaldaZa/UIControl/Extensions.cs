/*
 * Extension helpers for DevExpress TreeList grids: string repetition, parsing of
 * semicolon-separated tags on column editors, a per-grid cache of column attributes, node
 * traversal, node insertion, and column and band creation. The four tag readers share one parse: a
 * tag whose start, once trimmed, begins with a fasterp or custom prefix (first letter lower or
 * upper case) is split on ';' and one field is returned by position, with "" for anything else.
 * TreeListExHelper finds columns by field name, then by column name, and caches only what
 * FindOrCreate stores. Several traversal helpers move the tree's focused node as a side effect.
 * The node-creation helpers pass null node data and attach the caller's object through Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.UIControl
{   

    /// <summary>
    ///    字符串操作相关
    /// </summary>
    public static class StrExtensions
    {

        /// <summary>
        /// 返回重复n个字符的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public static string RepeatString(this string str, int n)
        {
            // Builds the result by recursion, one nested call per copy: "ab" with n = 3 gives "ab"
            // + "ab" + "ab" + "" = "ababab", and any n of zero or below gives "". A null str
            // concatenates as empty, giving "".
            if (n <= 0)
                return "";
            else
                return str + RepeatString(str, n - 1);
        }
    }

    /// <summary>
    /// 表格列扩展
    /// </summary>
    public static class TreeListColumnExtensions
    {
        /// <summary>
        /// 获取此列的扩展编辑器名 (fasterp/custom)
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string GetEditorName(this TreeListColumn column)
        {
            // Reads the tag of the column's repository editor, so ColumnEdit must be set; a tag
            // that is not a string becomes null here and is treated like a missing one.
            string name = column.ColumnEdit.Tag as string;
            // Null, empty or whitespace-only tags yield "" before any prefix test.
            if (name == null || name.TrimEnd().Length == 0)
                return "";

            // Only the prefix test uses the start-trimmed copy; the split below uses the original
            // text, so leading spaces stay in the first field: " fasterp;lookup" passes the test
            // and returns " fasterp".
            string str = name.TrimStart();
            // The test is case-sensitive except for the first letter, so "FASTERP" is rejected,
            // while anything that merely begins with an accepted prefix, such as "customX",
            // passes.
            if (str.StartsWith("fasterp") || str.StartsWith("Fasterp") || str.StartsWith("custom") || str.StartsWith("Custom"))
            {
                // Fields are read by position: 0 here, 1 in GetEditorType, 2 in
                // GetColumnEditorItems and 3 in GetCustomCategory; "custom;combo;a,b" gives
                // "custom".
                string[] strs = name.Split(';');
                return strs[0];
            }
            else
                return "";
        }

        /// <summary>
        /// 获取此列的编辑器类型 (fasterp/custom)
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string GetEditorType(this TreeListColumn column)
        {
            string name = column.ColumnEdit.Tag as string;
            if (name == null || name.TrimEnd().Length == 0)
                return "";

            string str = name.TrimStart();
            if (str.StartsWith("fasterp") || str.StartsWith("Fasterp") || str.StartsWith("custom") || str.StartsWith("Custom"))
            {
                // Field 1 is indexed without a length check, unlike the two readers below, so a
                // matching tag must contain at least one ';'. For example, "custom;combo;a,b"
                // gives "combo".
                string[] strs = name.Split(';');
                return strs[1];
            }
            else
                return "";
        }

        /// <summary>
        /// 获取此列的编辑器当前名，fasterp.list或custom.list格式
        /// </summary>
        public static string GetColumnEditorItems(this TreeListColumn column)
        {
            string name = column.ColumnEdit.Tag as string;
            if (name == null || name.TrimEnd().Length == 0)
                return "";

            string str = name.TrimStart();
            if (str.StartsWith("fasterp") || str.StartsWith("Fasterp") || str.StartsWith("custom") || str.StartsWith("Custom"))
            {
                var strs = name.Split(';');

                // Tags with fewer than three fields, such as "fasterp;list", give "" instead of
                // indexing past the end; "custom;combo;a,b" gives "a,b".
                if (strs.Length < 3)
                    return "";
                else
                    return strs[2];
            }
            else
                return "";
        }

        /// <summary>
        ///     获取批量修改需要的值
        /// </summary>
        public static string GetCustomCategory(this TreeListColumn column)
        {
            string name = column.ColumnEdit.Tag as string;
            if (name == null || name.TrimEnd().Length == 0)
                return "";

            string str = name.TrimStart();
            if (str.StartsWith("fasterp") || str.StartsWith("Fasterp") || str.StartsWith("custom") || str.StartsWith("Custom"))
            {
                var strs = name.Split(';');

                // Needs four fields: "custom;combo;a,b;cat" gives "cat", while a three-field tag
                // gives "".
                if (strs.Length < 4)
                    return "";
                else
                    return strs[3];
            }
            else
                return "";
        }

    }

    /// <summary>
    /// Tree的扩展
    /// </summary>
    public class TreeListExHelper
    {
        /// <summary>
        /// Grid whose column collection GetExtAttr and FindOrCreate search; set once by the public
        /// constructor.
        /// </summary>
        TreeList _treeList;

        /// <summary>
        /// 列的扩展属性
        /// </summary>
        private Dictionary<string, ColumnExtAttr> Columns
        {
            get;
            set;
        }

        /// <summary>
        /// 变量数目
        /// </summary>
        public int VarCount
        {
            // Counts only the entries cached through FindOrCreate, not the grid's columns.
            get { return Columns.Count; }
        }

        /// <summary>
        /// 构造函数，禁用
        /// </summary>
        private TreeListExHelper()
        {
        }

        /// <summary>
        /// 构造Tree的扩展
        /// </summary>
        /// <param name="grid"></param>
        public TreeListExHelper(TreeList grid)
        {
            // Cache keyed by the exact string a caller passes, which may be a field name or a
            // column name, so one column can end up under two keys. Only FindOrCreate adds
            // entries, and nothing here removes them.
            Columns = new Dictionary<string, ColumnExtAttr>();
            _treeList = grid;
        }

        /// <summary>
        /// 获取变量扩展属性
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public ColumnExtAttr GetExtAttr(string columnName)
        {
            // A cached entry is returned as is. Otherwise a new attribute is built on each call
            // and not stored, so changes made to it are lost unless the name was first cached
            // through FindOrCreate.
            if (Columns.ContainsKey(columnName))
                return Columns[columnName];
            else
            {
                // Field name is tried before column name, so if one column's Name equals another
                // column's FieldName, the field-name match wins.
                var column = _treeList.Columns.ColumnByFieldName(columnName);
                if (column == null)
                    column = _treeList.Columns.ColumnByName(columnName);             

                if (column == null)
                {
                    // An unknown name gives null rather than throwing, so callers must check the
                    // result.
                    return null;
                }

                // Name holds the column's FieldName even when the match was by column name: a
                // column named "colPrice" bound to "Price" yields Name "Price".
                return new ColumnExtAttr() { Name = column.FieldName };
            }
        }

        /// <summary>
        /// 从树的变量列表中寻找或创建新的扩展属性
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public ColumnExtAttr FindOrCreate(string columnName)
        {
            if (Columns.ContainsKey(columnName))
                return Columns[columnName];
            else
            {
                var column = _treeList.Columns.ColumnByFieldName(columnName);
                if (column == null)
                    column = _treeList.Columns.ColumnByName(columnName);

                if (column == null)
                {
                    return null;
                }
                // Stored under the name as passed, not under FieldName, so a later lookup by the
                // column's other identifier misses this entry and builds a separate attribute.
                Columns[columnName] = new ColumnExtAttr() { Name = column.FieldName };

                return Columns[columnName];
            }
        }

        /// <summary>
        /// 获取变量扩展属性
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ColumnExtAttr this[string name]
        {
            // The indexer never adds to the cache, because it goes through GetExtAttr rather than
            // FindOrCreate.
            get { return GetExtAttr(name); }
        }


    }

    /// <summary>
    /// 列的扩展属性
    /// </summary>
    public class ColumnExtAttr
    {
        public String PrecisionName
        {
            get;
            set;
        }

        /// <summary>
        /// TreeListExHelper fills this from the column's FieldName, whichever key found the column.
        /// </summary>
        public String Name
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 表格扩展属性
    /// </summary>
    public static partial class TreeListExtension
    {
        /// <summary>
        /// Sentinel value for AddColumn's horzAlignment: when passed, cells get Default and headers
        /// get Center instead of an enum name being parsed.
        /// </summary>
        const string HorzAlignmentAuto = "默认";

        #region 增删改查等相关的操作

        /// <summary>
        /// 清除选定行对象的Tag2变量
        /// </summary>
        /// <param name="tree"></param>
        public static void ClearNodeTags2(this TreeList tree)
        {
            // Changes the focused node as a side effect; with no nodes, nothing is touched.
            if (tree.Nodes.Count != 0)  //如果仅删除第一二三四层可以用这个方法，如果要删除第多层则必须用循环
            {
                // Focus starts at the first root and then follows first children down to the
                // deepest first descendant, clearing Tag2 on each node on the way. LoopTree below
                // clears these non-root nodes again and finally puts focus back on the first root.
                tree.MoveFirst();
                // The roots are cleared here because LoopTree never passes a root itself to
                // opreateRule.
                while (tree.FocusedNode.HasChildren)
                {
                    tree.FocusedNode.Tag2 = null;
                    tree.FocusedNode = tree.FocusedNode.FirstNode;
                }
                // The loop stops on a node without children, so that last node is cleared here.
                tree.FocusedNode.Tag2 = null;
                foreach (TreeListNode root in tree.Nodes)
                    root.Tag2 = null;
                // Clears every non-root node, parents before children; together with the root loop
                // above, this reaches every node in the tree.
                tree.LoopTree(p =>
                {
                    p.Tag2 = null;
                });
            }
        }

        /// <summary>
        /// TreeList-循环方式
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="opreateRule"></param>
        public static void LoopTree(this TreeList tree, Action<TreeListNode> opreateRule)
        {
            // Does nothing on an empty tree. Otherwise it moves focus to the first root and
            // resets it to the first root at the end.
            if (tree.Nodes.Count == 0)
                return;

            tree.MoveFirst();
            // Passes every node below each root, parents before their children.
            foreach (TreeListNode root in tree.Nodes)
                LoopChildNodes(root.Nodes, opreateRule);

            tree.FocusedNode = tree.Nodes[0];
        }

        /// <summary>
        /// TreeListNode-循环操作一个节点下的所有子节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="opreateRule"></param>
        public static void LoopTreeNodes(this TreeListNode node, Action<TreeListNode> opreateRule)
        {
            // A node without children returns at once. Otherwise the callback runs on every
            // descendant, parents first, and never on node itself. Unlike LoopTree, focus is left
            // where it is.
            var nd = node.FirstNode;
            if (nd == null)
                return;

            LoopChildNodes(node.Nodes, opreateRule);
        }

        /// <summary>
        /// 递归处理节点集合中的所有节点及其子节点
        /// </summary>
        private static void LoopChildNodes(TreeListNodes nodes, Action<TreeListNode> opreateRule)
        {
            // Depth-first pre-order: each child goes to opreateRule before its own subtree, and
            // the recursion is as deep as the tree.
            foreach (TreeListNode child in nodes)
            {
                opreateRule(child);
                LoopChildNodes(child.Nodes, opreateRule);
            }
        }

        /// <summary>
        /// 获取所以选中节点的Tag
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="treeList"></param>
        /// <returns></returns>
        public static IEnumerable<T> SelectedTagAs<T>(this TreeList treeList)
        {
            // Runs lazily: Selection is read only when the result is enumerated, and each Tag is
            // cast at that moment, so a Tag of another type throws InvalidCastException during
            // enumeration.
            foreach (TreeListNode node in treeList.Selection)
            {
                yield return (T)node.Tag;
            }
        }
        #endregion

        /// <summary>
        /// obtain node's index at tree list view from its current index
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public static int ObtainNodeIndex(this TreeList treeList, TreeListNode node)
        {
            // Gives the node's position among visible rows, counting the start node from
            // TreeListUtils.GetFirstNode as 0 and descending only into expanded nodes. A null node
            // gives -1.
            if (node == null)
                return -1;
            var index = 0;
            var current = TreeListUtils.GetFirstNode(treeList.Nodes);

            while (current != node)
            {
                if (current == null)
                    break;
                // An expanded node steps to its first child; collapsed subtrees are skipped, so
                // their nodes are never reached.
                if (current.Expanded)
                    current = current.FirstNode;
                else if (current.NextNode == null)
                {
                    // At a last sibling, the walk climbs until an ancestor has a next sibling and
                    // moves to that sibling; if no ancestor has one, current becomes null and the
                    // walk ends.
                    current = current.ParentNode;
                    while (current != null && current.NextNode == null)
                        current = current.ParentNode;
                    if (current != null && current.NextNode != null)
                        current = current.NextNode;
                }
                else
                    current = current.NextNode;
                // Each step counts one visible row. Example: with root A expanded over A1 and A2,
                // followed by root B, A is 0, A1 is 1, A2 is 2 and B is 3.
                ++index;
            }
            // When node is never reached, for example under a collapsed parent, the result is the
            // number of visible rows walked, not -1: two collapsed roots and a hidden child give
            // 2.
            return index;
        }

        /// <summary>
        /// 获取该节点在所有行的标记
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public static int GetRowIndexByNode(this TreeList treeList, TreeListNode node)
        {
            // Finds the node again through the value in its KeyFieldName column and returns that
            // node's Id, which is not the visible position that ObtainNodeIndex computes.
            int result = treeList.FindNodeByKeyID(node.GetValue(treeList.KeyFieldName)).Id;
            return result;
        }

        /// <summary>
        /// 获取节点数据类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node"></param>
        /// <returns></returns>
        public static T DataAs<T>(this TreeListNode node)
        {
            // Plain cast of Tag: a null Tag gives null for reference types, and a Tag of another
            // type throws InvalidCastException.
            return (T)node.Tag;
        }

        /// <summary>
        /// 重绘节点（节点不在树表中时不做任何事）
        /// </summary>
        public static void Refresh(this TreeListNode node)
        {
            if (node != null && node.TreeList != null)
                node.TreeList.InvalidateNode(node);
        }

        /// <summary>
        /// 管理创建带有新增带扩展属性的表头(由于将表格作为第一个扩展成员的原因，可能未来将移除tree变量，可能不再使用)
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="parentBand"></param>
        /// <param name="caption"></param>
        /// <param name="category"></param>
        /// <param name="frozen"></param>
        /// <param name="visible"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static TreeListBand AddBand(this TreeList treeList, TreeListBand parentBand = null,
                            string caption = "", string category = "", bool frozen = false, bool visible = true, int width = 0)
        {
            // Only caption and visibility are applied. The band is created in the tree's band
            // collection and, when parentBand is given, is also added to that band's Children.
            TreeListBand band = treeList.Bands.Add();
            band.Caption = caption;
            band.Visible = visible;

            if (parentBand != null)
                parentBand.Children.Add(band);

            return band;
        }

        /// <summary>
        /// 管理创建带有新增带扩展属性的表头(由于将表格作为第一个扩展成员的原因，可能未来将移除tree变量，可能不再使用)
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="parentBand"></param>
        /// <param name="caption"></param>
        /// <param name="category"></param>
        /// <param name="fieldName"></param>
        /// <param name="frozen"></param>
        /// <param name="horzAlignment"></param>
        /// <param name="precision"></param>
        /// <param name="visible"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static TreeListColumn AddColumn(this TreeList treeList, TreeListBand parentBand = null,
                            string caption = "", string category = "", string fieldName = "", 
                            bool frozen = false, string horzAlignment = HorzAlignmentAuto, int precision = -1, bool visible = true, int width = 0)
        {
            // The column is created in the tree's column collection; without a parent band,
            // BandIndex -1 keeps it out of any band.
            TreeListColumn col = treeList.Columns.Add();
            col.Caption = caption;
            col.Visible = visible;
            col.FieldName = fieldName;

            if (parentBand != null)
                parentBand.Columns.Add(col);
            else
                col.BandIndex = -1;

            // The same horzAlignment name sets both cell and header alignment through Enum.Parse
            // on HorzAlignment. "Far" gives Far for both, the sentinel gives Default cells and
            // Center headers, and an unknown name throws ArgumentException.
            col.AppearanceCell.TextOptions.HAlignment = horzAlignment.Equals(HorzAlignmentAuto) ? DevExpress.Utils.HorzAlignment.Default : (DevExpress.Utils.HorzAlignment)(Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), horzAlignment));
            col.AppearanceHeader.TextOptions.HAlignment = horzAlignment.Equals(HorzAlignmentAuto) ? DevExpress.Utils.HorzAlignment.Center : (DevExpress.Utils.HorzAlignment)(Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), horzAlignment));
            return col;
        }

        /// <summary>
        /// 管理创建带有新增带扩展属性的表格数据节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="parentNodeId"></param>
        /// <param name="nodeData"></param>
        /// <returns></returns>
        public static TreeListNode AppendObject(this TreeList treeList, int parentNodeId, object nodeData)
        {
            // The parent is found by key value; a key that matches nothing gives a null parent,
            // and the node is then appended at root level.
            TreeListNode parentNode = treeList.FindNodeByKeyID(parentNodeId);

            return AppendObject(treeList, parentNode, nodeData);
        }

        /// <summary>
        /// 管理创建带有新增带扩展属性的表格数据节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="parentNode"></param>
        /// <param name="nodeData"></param>
        /// <returns></returns>
        public static TreeListNode AppendObject(this TreeList treeList, TreeListNode parentNode, object nodeData)
        {
            // The node is created with null data, and the caller's object is attached only through
            // Tag, where DataAs and SelectedTagAs read it.
            TreeListNode treeDataNode = treeList.AppendNode(null, parentNode) as TreeListNode;
            treeDataNode.Tag = nodeData;

            return treeDataNode;
        }


        /// <summary>
        /// 管理创建带有新增带扩展属性的表格数据节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="siblingNodeId"></param>
        /// <param name="nodeData"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public static TreeListNode InsertObject(this TreeList treeList, int siblingNodeId, object nodeData, InsertNodePosition pos = InsertNodePosition.inpBefore)
        {
            TreeListNode siblingNode = treeList.FindNodeByKeyID(siblingNodeId);

            return InsertObject(treeList, siblingNode, nodeData, pos);
        }

        /// <summary>
        /// 管理创建带有新增带扩展属性的表格数据节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="siblingNode"></param>
        /// <param name="nodeData"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public static TreeListNode InsertObject(this TreeList treeList, TreeListNode siblingNode, object nodeData, InsertNodePosition pos = InsertNodePosition.inpBefore)
        {
            // The position is the sibling's index among its parent's children. A null or not-found
            // sibling starts at 0, and inpAfter adds one: a sibling at index 2 with inpAfter gives
            // 3, and a null sibling with inpAfter gives 1.
            int rowIndex = siblingNode == null ? -1 : treeList.GetNodeIndex(siblingNode);
            if (rowIndex == -1)
                rowIndex = 0;
            if (pos == InsertNodePosition.inpAfter)
                rowIndex++;

            // The new node is appended under the sibling's parent, then moved to the index found
            // above.
            TreeListNode treeDataNode = treeList.AppendNode(null, siblingNode == null ? null : siblingNode.ParentNode) as TreeListNode;
            // SetNodeIndex moves the appended node from the end of its sibling list to rowIndex;
            // Tag is set after the move.
            treeList.SetNodeIndex(treeDataNode, rowIndex);
            treeDataNode.Tag = nodeData;
            return treeDataNode;
        }

        /// <summary>
        /// 管理创建带有新增带扩展属性的表格数据节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="index"></param>
        /// <param name="parentNode"></param>
        /// <param name="nodeData"></param>
        /// <returns></returns>
        public static TreeListNode InsertObject(this TreeList treeList, int index, TreeListNode parentNode, object nodeData)
        {
            // Inserts through the tree's root node collection with index and parentNode as given,
            // then attaches nodeData through Tag, as the other creation helpers do.
            TreeListNode treeDataNode = treeList.Nodes.Insert(index, parentNode);
            treeDataNode.Tag = nodeData;
            return treeDataNode;
        }

        /// <summary>
        /// 管理创建带有新增带扩展属性的表格数据节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="index"></param>
        /// <param name="parentNodeId"></param>
        /// <param name="nodeData"></param>
        /// <returns></returns>
        public static TreeListNode InsertObject(this TreeList treeList, int index, int parentNodeId, object nodeData)
        {
            // Same as the overload above once parentNodeId is resolved by key value; an unmatched
            // key passes null as parentNode.
            TreeListNode parentNode = treeList.FindNodeByKeyID(parentNodeId);
            TreeListNode treeDataNode = treeList.Nodes.Insert(index, parentNode);
            treeDataNode.Tag = nodeData;
            return treeDataNode;
        }

        #region 获取树数据结构
        /// <summary>
        /// 判断用户是否未选择该节点的父节点或父节点的直系结构节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static bool IsParentSelected(this TreeListNode node)
        {
            // A null node is treated as having no selected ancestor.
            if (node == null)
                return false;
            // The tree is reached through the node's own collection, so it is the tree that owns
            // node.
            TreeList treeDataList = ((TreeListNodes)node.TreeList.Nodes).TreeList;
            TreeListNode nodeParent = node.ParentNode;
            // Walks each ancestor up to the root and returns true on the first one found in
            // Selection; the node's own selection is not checked. With only the grandparent
            // selected, the result is true.
            while (nodeParent != null)
            {
                if (treeDataList.Selection.Index(nodeParent) != -1)
                    return true;
                nodeParent = nodeParent.ParentNode;
            }
            return false;
        }

        /// <summary>
        /// 获取树表格某个结点的第一个子节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        public static TreeListNode GetFirstNode(this TreeList treeList, TreeListNode parentNode)
        {
            // Returns the first child of parentNode, or null when parentNode is null or has no
            // children; treeList is not consulted.
            if (parentNode == null || parentNode.Nodes.Count == 0)
                return null;
            return parentNode.Nodes[0];
        }

        #endregion
    }
}
