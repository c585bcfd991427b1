// Stands in for the DevExpress library (DevExpress.XtraTreeList.Nodes, .Nodes.Operations): the called members
// only, written from the program's callers. A node holds its values (by field name), its child nodes, its
// expanded, checked, selected and visible states, and the data record it was made from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A row of a tree list.</summary>
    public class TreeListNode
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.Ordinal);
        private bool expanded;
        private CheckState checkState;
        private bool visible = true;

        public TreeListNode() : this(-1, null) { }

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            Nodes = new TreeListNodes(owner?.TreeList, this);
            ImageIndex = -1;
            SelectImageIndex = -1;
            StateImageIndex = -1;
        }

        /// <summary>The node's number, unique in its tree list.</summary>
        public int Id { get; internal set; }

        /// <summary>The collection that holds this node.</summary>
        public TreeListNodes Owner { get; internal set; }

        public TreeList TreeList { get { return Owner?.TreeList; } }
        public TreeListNode ParentNode { get { return Owner?.ParentNode; } }
        public TreeListNodes Nodes { get; private set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public int SelectImageIndex { get; set; }
        public int StateImageIndex { get; set; }

        /// <summary>The data record (row or object) the node shows, when the tree list is bound.</summary>
        public object DataRecord { get; internal set; }

        /// <summary>Whether the node shows as having children: it has child nodes, or the program said so
        /// (an expand button before its children are added, e.g. when it is expanded).</summary>
        public bool HasChildren { get { return hasChildren || Nodes.Count > 0; } set { hasChildren = value; TreeList?.Invalidate(); } }
        private bool hasChildren;
        public bool HasAsParent(TreeListNode node) { for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true; return false; }

        public int Level { get { int level = 0; for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) level++; return level; } }

        /// <summary>The node's place among all nodes, parents before children.</summary>
        public int AbsoluteIndex
        {
            get
            {
                TreeList list = TreeList;
                if (list == null) return -1;
                int index = 0;
                foreach (TreeListNode node in TreeListNodesIterator.All(list.Nodes)) { if (node == this) return index; index++; }
                return -1;
            }
        }

        /// <summary>Removes the node from its tree list (or its parent).</summary>
        public void Remove() { Owner?.Remove(this); }

        /// <summary>The node's place among its siblings.</summary>
        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }

        public TreeListNode RootNode { get { TreeListNode node = this; while (node.ParentNode != null) node = node.ParentNode; return node; } }
        public TreeListNode FirstNode { get { return Nodes.FirstNode; } }
        public TreeListNode LastNode { get { return Nodes.LastNode; } }
        public TreeListNode NextNode { get { int i = Index; return i >= 0 && i + 1 < Owner.Count ? Owner[i + 1] : null; } }
        public TreeListNode PrevNode { get { int i = Index; return i > 0 ? Owner[i - 1] : null; } }

        /// <summary>The next node shown below this one (children first, when expanded).</summary>
        public TreeListNode NextVisibleNode
        {
            get
            {
                TreeList list = TreeList;
                if (list == null) return null;
                List<TreeListNode> shown = list.GetVisibleNodes();
                int i = shown.IndexOf(this);
                return i >= 0 && i + 1 < shown.Count ? shown[i + 1] : null;
            }
        }

        public TreeListNode PrevVisibleNode
        {
            get
            {
                TreeList list = TreeList;
                if (list == null) return null;
                List<TreeListNode> shown = list.GetVisibleNodes();
                int i = shown.IndexOf(this);
                return i > 0 ? shown[i - 1] : null;
            }
        }

        /// <summary>The node's row among the rows shown; -1 when it is not shown.</summary>
        public int VisibleIndex { get { TreeList list = TreeList; return list == null ? -1 : list.GetVisibleIndexByNode(this); } }

        public bool Visible
        {
            get { return visible; }
            set { if (visible == value) return; visible = value; TreeList?.LayoutChangedInternal(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                TreeList list = TreeList;
                if (list != null && !list.RaiseBeforeExpandCollapse(this, value)) return;
                expanded = value;
                if (list != null) { list.RaiseAfterExpandCollapse(this, value); list.LayoutChangedInternal(); }
            }
        }

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set { if (checkState == value) return; checkState = value; TreeList?.Invalidate(); }
        }

        public bool Selected
        {
            get { TreeList list = TreeList; return list != null && list.Selection.Contains(this); }
            set
            {
                TreeList list = TreeList;
                if (list == null) return;
                if (value) list.Selection.Add(this); else list.Selection.Remove(this);
            }
        }

        public bool Focused
        {
            get { TreeList list = TreeList; return list != null && list.FocusedNode == this; }
            set { TreeList list = TreeList; if (list != null && value) list.FocusedNode = this; }
        }

        /// <summary>The value of a cell: by column, field name, or column index.</summary>
        public object GetValue(object columnID)
        {
            string field = FieldOf(columnID);
            if (field == null) return null;
            TreeList list = TreeList;
            if (list != null && DataRecord != null && list.RecordHasField(DataRecord, field, ColumnOf(columnID)))
                return list.GetRecordValue(DataRecord, field);
            object value;
            return values.TryGetValue(field, out value) ? value : null;
        }

        /// <summary>Sets a cell's value (in the data record when bound) and raises CellValueChanged.</summary>
        public void SetValue(object columnID, object value)
        {
            string field = FieldOf(columnID);
            if (field == null) return;
            TreeList list = TreeList;
            object old = GetValue(columnID);
            if (list != null && DataRecord != null && list.RecordHasField(DataRecord, field, ColumnOf(columnID)))
                list.SetRecordValue(DataRecord, field, value);
            else
                values[field] = value;
            if (list != null && !Equals(old, value)) list.RaiseCellValueChanged(this, ColumnOf(columnID) ?? list.Columns.ColumnByFieldName(field), value);
        }

        /// <summary>Stores a value without raising events (used while nodes are built).</summary>
        internal void SetValueSilently(string field, object value) { values[field] = value; }

        public object this[object columnID]
        {
            get { return GetValue(columnID); }
            set { SetValue(columnID, value); }
        }

        /// <summary>The text a cell shows.</summary>
        public string GetDisplayText(object columnID)
        {
            TreeList list = TreeList;
            TreeListColumn column = ColumnOf(columnID) ?? list?.Columns.ColumnByFieldName(FieldOf(columnID));
            if (list != null && column != null) return list.GetDisplayText(this, column);
            return Convert.ToString(GetValue(columnID));
        }

        private TreeListColumn ColumnOf(object columnID)
        {
            var column = columnID as TreeListColumn;
            if (column != null) return column;
            TreeList list = TreeList;
            if (list == null) return null;
            if (columnID is int) { int i = (int)columnID; return i >= 0 && i < list.Columns.Count ? list.Columns[i] : null; }
            return null;
        }

        private string FieldOf(object columnID)
        {
            var column = columnID as TreeListColumn ?? ColumnOf(columnID);
            if (column != null) return string.IsNullOrEmpty(column.FieldName) ? (column.Name ?? string.Empty) : column.FieldName;
            if (columnID is int) return null;
            return columnID as string ?? Convert.ToString(columnID);
        }

        internal void SetExpandedSilently(bool value) { expanded = value; }
        internal bool HasAsParentOrSelf(TreeListNode node) { return node == this || HasAsParent(node); }

        /// <summary>Expands the node's parents so that the node is shown.</summary>
        public void ExpandToNode() { for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) p.Expanded = true; }

        public void Expand() { Expanded = true; }
        public void Collapse() { Expanded = false; }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode node in Nodes) node.ExpandAll();
        }

        public void CollapseAll()
        {
            foreach (TreeListNode node in Nodes) node.CollapseAll();
            Expanded = false;
        }

        /// <summary>Sets this node's check state on all its descendants.</summary>
        public void CheckAll() { SetCheckAll(CheckState.Checked); }
        public void UncheckAll() { SetCheckAll(CheckState.Unchecked); }

        private void SetCheckAll(CheckState state)
        {
            CheckState = state;
            foreach (TreeListNode node in Nodes) node.SetCheckAll(state);
        }

        public override string ToString()
        {
            TreeList list = TreeList;
            return list != null && list.Columns.Count > 0 ? GetDisplayText(list.Columns[0]) : base.ToString();
        }

        /// <summary>The value the node's cell in the column shows.</summary>
        public object GetDisplayValue(object columnID) { return GetValue(columnID); }

        /// <summary>A read-only node opens no editor in its cells.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>The node's check box style (Default: as the tree list shows them).</summary>
        public NodeCheckBoxStyle CheckBoxBehaviour { get; set; }

        private TreeListNodeOptionsRow optionsRow;

        /// <summary>The node's row options.</summary>
        public TreeListNodeOptionsRow OptionsRow { get { return optionsRow ?? (optionsRow = new TreeListNodeOptionsRow()); } }

        /// <summary>The node's child nodes (its Nodes).</summary>
        public TreeListNodes ChildNodes { get { return Nodes; } }

        public int ChildNodesCount { get { return Nodes.Count; } }

        /// <summary>Ends the edit in the node's cell: with post the editor's value goes to the cell, else it is dropped.</summary>
        public void EndEdit(bool post)
        {
            TreeList list = TreeList;
            if (list == null || list.FocusedNode != this) return;
            if (post) list.CloseEditor(); else list.HideEditor();
        }
    }

    /// <summary>Row options of one node.</summary>
    public class TreeListNodeOptionsRow
    {
        public bool FocusCellOnSelect { get; set; }
    }

    /// <summary>The child nodes of a node, or the root nodes of a tree list.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>, IList
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public TreeListNodes(TreeList treeList) : this(treeList, null) { }

        public TreeListNodes(TreeList treeList, TreeListNode parentNode) { TreeList = treeList; ParentNode = parentNode; }

        public TreeList TreeList { get; internal set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode FirstNode { get { return nodes.Count > 0 ? nodes[0] : null; } }
        public TreeListNode LastNode { get { return nodes.Count > 0 ? nodes[nodes.Count - 1] : null; } }

        public TreeListNode this[int index] { get { return nodes[index]; } }

        /// <summary>Adds a node whose values are given in column order (or as the node's data record).</summary>
        public TreeListNode Add(object nodeData)
        {
            TreeList list = TreeList;
            // A node built apart (new TreeListNode()) is taken in as it is, with its values and children.
            var built = nodeData as TreeListNode;
            if (built != null)
            {
                Insert(nodes.Count, built);
                list?.LayoutChangedInternal();
                return built;
            }
            if (list != null) return list.AppendNode(nodeData, ParentNode);
            var node = new TreeListNode(-1, this);
            Insert(nodes.Count, node);
            return node;
        }

        public TreeListNode Add(params object[] nodeData) { return Add((object)nodeData); }

        /// <summary>Adds a node whose values are given in column order, with its tag.</summary>
        public TreeListNode Add(object[] nodeData, object tag)
        {
            // The node carries its tag before the focus a first node takes is told.
            TreeList?.BeginFocusNodeChanged();
            TreeListNode node;
            try
            {
                node = Add((object)nodeData);
                node.Tag = tag;
            }
            finally
            {
                TreeList?.EndFocusNodeChanged();
            }
            return node;
        }

        /// <summary>Inserts a new node (values in column order, or a record) at a place among these nodes.</summary>
        public TreeListNode Insert(int index, object nodeData)
        {
            TreeListNode node = Add(nodeData);
            if (node.Owner == this) { nodes.Remove(node); nodes.Insert(Math.Max(0, Math.Min(index, nodes.Count)), node); }
            TreeList?.LayoutChangedInternal();
            return node;
        }

        internal void Insert(int index, TreeListNode node)
        {
            node.Owner?.nodes.Remove(node);
            node.Owner = this;
            node.Nodes.SetTreeList(TreeList);
            nodes.Insert(Math.Max(0, Math.Min(index, nodes.Count)), node);
        }

        internal void SetTreeList(TreeList treeList)
        {
            TreeList = treeList;
            foreach (TreeListNode node in nodes) node.Nodes.SetTreeList(treeList);
        }

        public void Remove(TreeListNode node)
        {
            TreeList list = TreeList;
            if (list != null) list.DeleteNode(node);
            else if (nodes.Remove(node)) node.Owner = null;
        }

        internal void RemoveInternal(TreeListNode node)
        {
            if (nodes.Remove(node)) node.Owner = null;
        }

        public void RemoveAt(int index) { Remove(nodes[index]); }

        public void Clear()
        {
            TreeList list = TreeList;
            if (list != null && ParentNode == null) { list.ClearNodes(); return; }
            foreach (TreeListNode node in nodes.ToArray()) Remove(node);
        }

        internal void ClearInternal() { foreach (TreeListNode node in nodes) node.Owner = null; nodes.Clear(); }

        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }
        public bool Contains(TreeListNode node) { return nodes.Contains(node); }
        public TreeListNode[] ToArray() { return nodes.ToArray(); }

        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }

        object IList.this[int index] { get { return nodes[index]; } set { throw new NotSupportedException(); } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { Insert(nodes.Count, (TreeListNode)value); return nodes.Count - 1; }
        bool IList.Contains(object value) { return nodes.Contains(value as TreeListNode); }
        int IList.IndexOf(object value) { return nodes.IndexOf(value as TreeListNode); }
        void IList.Insert(int index, object value) { Insert(index, (TreeListNode)value); }
        void IList.Remove(object value) { Remove((TreeListNode)value); }
        object ICollection.SyncRoot { get { return this; } }
        bool ICollection.IsSynchronized { get { return false; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)nodes).CopyTo(array, index); }

        /// <summary>The first of these nodes or their descendants whose field holds the value.</summary>
        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            foreach (TreeListNode node in TreeListNodesIterator.All(this))
                if (TreeList.KeyComparer.AreEqual(node.GetValue(fieldName), cellValue)) return node;
            return null;
        }
    }

    /// <summary>Walks over the nodes of a tree list.</summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList treeList;

        public TreeListNodesIterator(TreeList treeList) { this.treeList = treeList; }

        public void DoOperation(Operations.TreeListOperation operation) { DoLocalOperation(operation, treeList.Nodes); }

        public void DoOperation(Action<TreeListNode> operation) { foreach (TreeListNode node in All(treeList.Nodes)) operation(node); }

        public void DoLocalOperation(Operations.TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes.ToArray())
            {
                if (!operation.CanContinueIteration(node)) return;
                operation.Execute(node);
                if (operation.NeedsVisitChildren(node)) DoLocalOperation(operation, node.Nodes);
            }
            operation.FinalizeOperation();
        }

        public IEnumerable<TreeListNode> FindNodes(Predicate<TreeListNode> match)
        {
            var found = new List<TreeListNode>();
            foreach (TreeListNode node in All(treeList.Nodes)) if (match(node)) found.Add(node);
            return found;
        }

        internal static IEnumerable<TreeListNode> All(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes.ToArray())
            {
                yield return node;
                foreach (TreeListNode child in All(node.Nodes)) yield return child;
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>An action run on each node the iterator visits.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
        public virtual bool NeedsVisitChildren(TreeListNode node) { return true; }
        public virtual bool CanContinueIteration(TreeListNode node) { return true; }
        public virtual void FinalizeOperation() { }
    }

    /// <summary>Collects the nodes the iterator visits.</summary>
    public class TreeListOperationAccumulateNodes : TreeListOperation
    {
        public TreeListOperationAccumulateNodes() { Nodes = new List<TreeListNode>(); }
        public List<TreeListNode> Nodes { get; private set; }
        public override void Execute(TreeListNode node) { Nodes.Add(node); }
    }
}
