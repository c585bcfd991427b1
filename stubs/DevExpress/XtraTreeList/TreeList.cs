// Stands in for the DevExpress library (DevExpress.XtraTreeList.TreeList): the called members only, written from
// the program's callers. A WinForms control that holds columns, bands and nodes (unbound, or built from a data
// source by KeyFieldName/ParentFieldName), keeps the focused node and the selection, edits cells with repository
// item editors, raises its events when what they report happens, and paints itself with plain WinForms drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList : Control, ISupportInitialize
    {
        private readonly TreeListColumnCollection columns;
        private readonly TreeListBandCollection bands;
        private readonly TreeListNodes nodes;
        private readonly TreeListMultiSelection selection;
        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly HScrollBar hScroll = new HScrollBar();
        private int nextNodeId;
        private int updateCount;
        private int unboundLoadCount;
        private bool initializing;
        private bool reloadPending;
        private object dataSource;
        private string keyFieldName = "ID";
        private string parentFieldName = "ParentID";
        private TreeListNode focusedNode;
        private TreeListColumn focusedColumn;
        private List<TreeListNode> visibleNodes;
        private BaseEdit activeEditor;
        private TreeListNode editorNode;
        private TreeListColumn editorColumn;
        private int topVisibleIndex;
        private int leftCoord;

        protected override Size DefaultSize { get { return new Size(400, 200); } }

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.Selectable, true);
            columns = new TreeListColumnCollection(this);
            bands = new TreeListBandCollection(this, null);
            nodes = new TreeListNodes(this);
            selection = new TreeListMultiSelection(this);
            Appearance = new TreeListAppearanceCollection();
            OptionsView = new TreeListOptionsView();
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsCustomization = new TreeListOptionsCustomization();
            OptionsMenu = new TreeListOptionsMenu();
            OptionsFilter = new TreeListOptionsFilter();
            OptionsPrint = new TreeListOptionsPrint();
            OptionsFind = new TreeListOptionsFind();
            OptionsTip = new TreeListOptionsTip();
            OptionsNavigation = new TreeListOptionsNavigation();
            OptionsClipboard = new TreeListOptionsClipboard();
            RepositoryItems = new RepositoryItemCollection();
            LookAndFeel = new UserLookAndFeel(this);
            NodesIterator = new TreeListNodesIterator(this);
            RowHeight = -1;
            ColumnPanelRowHeight = -1;
            BandPanelRowHeight = -1;
            IndicatorWidth = -1;
            TreeLevelWidth = 18;
            BackColor = SystemColors.Window;
            vScroll.Dock = DockStyle.Right;
            hScroll.Dock = DockStyle.Bottom;
            vScroll.Visible = hScroll.Visible = false;
            vScroll.ValueChanged += (sender, e) => { topVisibleIndex = vScroll.Value; Invalidate(); };
            hScroll.ValueChanged += (sender, e) => { leftCoord = hScroll.Value; Invalidate(); };
            Controls.Add(vScroll);
            Controls.Add(hScroll);
        }

        #region events

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterFocusNode;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeIndicatorEventHandler CustomDrawNodeIndicator;
        public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;
        public event CustomDrawBandHeaderEventHandler CustomDrawBandHeader;
        public event CustomDrawFooterCellEventHandler CustomDrawFooterCell;
        public event CustomDrawEmptyAreaEventHandler CustomDrawEmptyArea;
        public event CustomDrawFocusedRowEventHandler CustomDrawFocusedRow;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEditForEditing;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event GetSelectImageEventHandler GetSelectImage;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event ValidateNodeEventHandler ValidateNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event NodeChangedEventHandler NodeChanged;
        public event EventHandler SelectionChanged;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event FilterNodeEventHandler FilterNode;
        public event ColumnWidthEventHandler ColumnWidthChanged;
        public event EventHandler NodesReloaded;
        public event EventHandler DataSourceChanged;
        public event EventHandler TopVisibleNodeIndexChanged;
        public event EventHandler LeftCoordChanged;

        #endregion

        #region properties

        public TreeListColumnCollection Columns { get { return columns; } }
        public TreeListBandCollection Bands { get { return bands; } }
        public TreeListNodes Nodes { get { return nodes; } }
        public TreeListMultiSelection Selection { get { return selection; } }
        public TreeListAppearanceCollection Appearance { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsSelection OptionsSelection { get; private set; }
        public TreeListOptionsCustomization OptionsCustomization { get; private set; }
        public TreeListOptionsMenu OptionsMenu { get; private set; }
        public TreeListOptionsFilter OptionsFilter { get; private set; }
        public TreeListOptionsPrint OptionsPrint { get; private set; }
        public TreeListOptionsFind OptionsFind { get; private set; }
        public TreeListOptionsTip OptionsTip { get; private set; }
        public TreeListOptionsNavigation OptionsNavigation { get; private set; }
        public TreeListOptionsClipboard OptionsClipboard { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public TreeListNodesIterator NodesIterator { get; private set; }
        public object StateImageList { get; set; }
        public object SelectImageList { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public ToolTipController DefaultToolTipController { get; set; }
        public TreeListViewStyle ViewStyle { get; set; }
        public System.Drawing.Drawing2D.DashStyle TreeLineStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public string CheckBoxFieldName { get; set; }
        public string DataMember { get; set; }
        public object RootValue { get; set; }
        public int RowHeight { get; set; }
        public int ColumnPanelRowHeight { get; set; }
        public int BandPanelRowHeight { get; set; }
        public int IndicatorWidth { get; set; }
        public int TreeLevelWidth { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public bool IsLockUpdate { get { return updateCount > 0; } }
        public int AllNodesCount { get { int count = 0; foreach (TreeListNode node in TreeListNodesIterator.All(nodes)) count++; return count; } }

        /// <summary>The editor open in a cell, or null.</summary>
        public BaseEdit ActiveEditor { get { return activeEditor; } }
        public bool IsEditing { get { return activeEditor != null; } }
        public object EditingValue { get { return activeEditor?.EditValue; } set { if (activeEditor != null) activeEditor.EditValue = value; } }

        /// <summary>The visible columns, left to right.</summary>
        public List<TreeListColumn> VisibleColumns { get { return GetVisibleColumns(); } }
        public int VisibleNodesCount { get { return GetVisibleNodes().Count; } }

        public string KeyFieldName
        {
            get { return keyFieldName; }
            set { if (keyFieldName == value) return; keyFieldName = value ?? string.Empty; if (dataSource != null) RefreshDataSource(); }
        }

        public string ParentFieldName
        {
            get { return parentFieldName; }
            set { if (parentFieldName == value) return; parentFieldName = value ?? string.Empty; if (dataSource != null) RefreshDataSource(); }
        }

        /// <summary>The list the nodes are built from: a DataTable, DataView, DataSet (with DataMember), BindingSource or IList.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (ReferenceEquals(dataSource, value)) { ReloadNodes(); return; }
                UnhookDataSource();
                dataSource = value;
                HookDataSource();
                ReloadNodes();
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { SetFocusedNodeCore(value); }
        }

        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (focusedColumn == value) return;
                CloseEditor();
                TreeListColumn old = focusedColumn;
                focusedColumn = value;
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(value, old));
                Invalidate();
            }
        }

        public TreeListNode TopVisibleNode
        {
            get { List<TreeListNode> shown = GetVisibleNodes(); return topVisibleIndex < shown.Count ? shown[topVisibleIndex] : null; }
            set { int index = GetVisibleIndexByNode(value); if (index >= 0) TopVisibleNodeIndex = index; }
        }

        public int TopVisibleNodeIndex
        {
            get { return topVisibleIndex; }
            set
            {
                int max = Math.Max(0, GetVisibleNodes().Count - VisibleRowCapacity);
                int index = Math.Max(0, Math.Min(value, max));
                if (index == topVisibleIndex) return;
                topVisibleIndex = index;
                UpdateScrollBars();
                TopVisibleNodeIndexChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public int LeftCoord
        {
            get { return leftCoord; }
            set { leftCoord = Math.Max(0, value); UpdateScrollBars(); LeftCoordChanged?.Invoke(this, EventArgs.Empty); Invalidate(); }
        }

        /// <summary>The appearances used when the tree list is printed or exported.</summary>
        public TreeListAppearanceCollection AppearancePrint { get; } = new TreeListAppearanceCollection();
        public AppearanceObject AppearanceFocusedCell { get { return Appearance.FocusedCell; } }
        public string PaintStyleName { get; set; }
        public TreeListSearchInfo SearchInfo { get; } = new TreeListSearchInfo();
        public TreeListDataController DataController { get { return dataController ?? (dataController = new TreeListDataController(this)); } }
        private TreeListDataController dataController;

        /// <summary>The layout the tree list was last drawn with.</summary>
        public ViewInfo.TreeListViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = new ViewInfo.TreeListViewInfo(this)); } }
        private ViewInfo.TreeListViewInfo viewInfo;

        #endregion

        #region updates and initialization

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            if (reloadPending) ReloadNodes();
            LayoutChangedInternal();
        }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0)
            {
                if (reloadPending) ReloadNodes();
                LayoutChangedInternal();
            }
        }

        public void BeginFocusNodeChanged() { focusChangeLock++; }

        /// <summary>Ends a BeginFocusNodeChanged block, raising FocusedNodeChanged once if the focus moved in it.</summary>
        public void EndFocusNodeChanged()
        {
            if (focusChangeLock > 0) focusChangeLock--;
            if (focusChangeLock == 0 && focusChangedWhileLocked != null)
            {
                FocusedNodeChangedEventArgs e = focusChangedWhileLocked;
                focusChangedWhileLocked = null;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(e.OldNode, focusedNode));
            }
        }

        private int focusChangeLock;
        private FocusedNodeChangedEventArgs focusChangedWhileLocked;

        public void RefreshAppearance() { Invalidate(); }

        public void BeginUnboundLoad() { unboundLoadCount++; BeginUpdate(); }
        public void EndUnboundLoad() { if (unboundLoadCount > 0) unboundLoadCount--; EndUpdate(); }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); }
        public void BeginSort() { BeginUpdate(); }
        public void EndSort() { EndUpdate(); }
        public void ForceInitialize() { if (reloadPending) { initializing = false; ReloadNodes(); } }

        /// <summary>Recomputes the rows and redraws (after columns, nodes or their visibility change).</summary>
        private bool buildingVisibleNodes;

        internal void LayoutChangedInternal()
        {
            if (buildingVisibleNodes) return;
            visibleNodes = null;
            if (updateCount > 0 || initializing) return;
            UpdateScrollBars();
            Invalidate();
            LayoutUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void LayoutChanged() { LayoutChangedInternal(); }
        /// <summary>
        /// Repaints the whole control rather than only the node's row, as DevExpress does; what
        /// ends up on screen is the same, only more is redrawn.
        /// </summary>
        public void InvalidateNode(TreeListNode node) { Invalidate(); }

        internal int NextVisibleIndex()
        {
            int max = -1;
            foreach (TreeListColumn column in columns) if (column.Visible) max = Math.Max(max, column.VisibleIndex);
            return max + 1;
        }

        #endregion

        #region data source

        private void HookDataSource()
        {
            var bindingList = ResolveList() as IBindingList;
            if (bindingList != null) bindingList.ListChanged += OnListChanged;
        }

        private void UnhookDataSource()
        {
            var bindingList = ResolveList() as IBindingList;
            if (bindingList != null) bindingList.ListChanged -= OnListChanged;
        }

        private bool settingRecordValue;

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (settingRecordValue) return;
            if (e.ListChangedType == ListChangedType.ItemChanged) { Invalidate(); return; }
            RefreshDataSource();
        }

        /// <summary>The list behind DataSource.</summary>
        private IList ResolveList()
        {
            object source = dataSource;
            if (source == null) return null;
            var dataSet = source as DataSet;
            if (dataSet != null)
            {
                if (!string.IsNullOrEmpty(DataMember) && dataSet.Tables.Contains(DataMember)) return dataSet.Tables[DataMember].DefaultView;
                return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : null;
            }
            var table = source as DataTable;
            if (table != null) return table.DefaultView;
            var listSource = source as IListSource;
            if (listSource != null) return listSource.GetList();
            var list = source as IList;
            if (list != null) return list;
            var enumerable = source as IEnumerable;
            if (enumerable != null && !(source is string))
            {
                var items = new ArrayList();
                foreach (object item in enumerable) items.Add(item);
                return items;
            }
            return null;
        }

        /// <summary>Rebuilds the nodes from the data source, keeping the focused record when it is still there; a tree
        /// without a data source (unbound, its nodes appended by code) is left as it is.</summary>
        public void RefreshDataSource()
        {
            if (dataSource != null) ReloadNodes();
        }

        private void ReloadNodes()
        {
            // Unbound (no data source): the rows go at once, so nodes appended within the same update stay.
            if (dataSource == null && (updateCount > 0 || initializing)) { CloseEditor(); ClearNodesCore(); visibleNodes = null; return; }
            if (updateCount > 0 || initializing) { reloadPending = true; return; }
            reloadPending = false;
            IList list = ResolveList();
            object focusedRecord = focusedNode?.DataRecord;
            object focusedKey = focusedNode != null && !string.IsNullOrEmpty(keyFieldName) ? focusedNode.GetValue(keyFieldName) : null;
            var expandedKeys = new HashSet<object>();
            if (dataSource != null && !string.IsNullOrEmpty(keyFieldName))
                foreach (TreeListNode node in TreeListNodesIterator.All(nodes))
                    if (node.Expanded) { object key = node.GetValue(keyFieldName); if (key != null) expandedKeys.Add(key); }
            CloseEditor();
            ClearNodesCore();
            if (list != null)
            {
                PopulateColumns(list);
                BuildNodes(list);
                foreach (TreeListNode node in TreeListNodesIterator.All(nodes))
                {
                    object key = node.GetValue(keyFieldName);
                    if (key != null && expandedKeys.Contains(key)) node.SetExpandedSilently(true);
                }
            }
            visibleNodes = null;
            TreeListNode refocus = null;
            if (focusedRecord != null || focusedKey != null)
                foreach (TreeListNode node in TreeListNodesIterator.All(nodes))
                    if (ReferenceEquals(node.DataRecord, focusedRecord) || (focusedKey != null && Equals(node.GetValue(keyFieldName), focusedKey))) { refocus = node; break; }
            if (refocus == null && nodes.Count > 0) refocus = nodes[0];
            focusedNode = null;
            SetFocusedNodeCore(refocus);
            NodesReloaded?.Invoke(this, EventArgs.Empty);
            LayoutChangedInternal();
        }

        private void PopulateColumns(IList list)
        {
            if (columns.Count > 0 || !OptionsBehavior.AutoPopulateColumns) return;
            foreach (string field in FieldNames(list))
            {
                if (!OptionsBehavior.PopulateServiceColumns && (field == keyFieldName || field == parentFieldName)) continue;
                columns.AddVisible(field);
            }
        }

        private static IEnumerable<string> FieldNames(IList list)
        {
            var view = list as DataView;
            if (view != null) { foreach (DataColumn column in view.Table.Columns) yield return column.ColumnName; yield break; }
            var typed = list as ITypedList;
            PropertyDescriptorCollection properties = typed != null ? typed.GetItemProperties(null) : list.Count > 0 && list[0] != null ? TypeDescriptor.GetProperties(list[0]) : null;
            if (properties == null) yield break;
            foreach (PropertyDescriptor property in properties) if (property.IsBrowsable) yield return property.Name;
        }

        private void BuildNodes(IList list)
        {
            var created = new List<TreeListNode>(list.Count);
            var byKey = new Dictionary<object, TreeListNode>(new KeyComparer());
            bool hierarchical = list.Count > 0 && !string.IsNullOrEmpty(keyFieldName) && !string.IsNullOrEmpty(parentFieldName)
                                && RecordHasField(list[0], keyFieldName, null) && RecordHasField(list[0], parentFieldName, null);
            foreach (object record in list)
            {
                var node = new TreeListNode(nextNodeId++, null) { DataRecord = record };
                created.Add(node);
                if (hierarchical)
                {
                    object key = GetRecordValue(record, keyFieldName);
                    if (key != null && !(key is DBNull) && !byKey.ContainsKey(key)) byKey[key] = node;
                }
            }
            foreach (TreeListNode node in created)
            {
                TreeListNodes owner = nodes;
                if (hierarchical)
                {
                    object parentKey = GetRecordValue(node.DataRecord, parentFieldName);
                    TreeListNode parent;
                    if (parentKey != null && !(parentKey is DBNull) && !KeyComparer.AreEqual(parentKey, RootValue)
                        && byKey.TryGetValue(parentKey, out parent) && parent != node && !parent.HasAsParentOrSelf(node))
                        owner = parent.Nodes;
                }
                owner.Insert(owner.Count, node);
            }
            nodes.SetTreeList(this);
        }

        /// <summary>Compares keys of different numeric types or strings by value.</summary>
        internal sealed class KeyComparer : IEqualityComparer<object>
        {
            public static bool AreEqual(object x, object y)
            {
                if (Equals(x, y)) return true;
                if (x == null || y == null || x is DBNull || y is DBNull) return false;
                return string.Equals(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture), StringComparison.Ordinal);
            }

            bool IEqualityComparer<object>.Equals(object x, object y) { return AreEqual(x, y); }
            public int GetHashCode(object obj) { return Convert.ToString(obj, CultureInfo.InvariantCulture).GetHashCode(); }
        }

        /// <summary>Whether a record has the field (an unbound column keeps its values in the node).</summary>
        internal bool RecordHasField(object record, string field, TreeListColumn column)
        {
            if (record == null || string.IsNullOrEmpty(field)) return false;
            if (column != null && column.UnboundType != Data.UnboundColumnType.Bound) return false;
            var rowView = record as DataRowView;
            if (rowView != null) return rowView.Row.Table.Columns.Contains(field);
            var row = record as DataRow;
            if (row != null) return row.Table.Columns.Contains(field);
            if (record is object[]) return false;
            return FindProperty(record, field) != null;
        }

        /// <summary>The record's property of that name (an exact match first, then ignoring case).</summary>
        private static PropertyDescriptor FindProperty(object record, string field)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(record);
            return properties.Find(field, false) ?? properties.Find(field, true);
        }

        internal object GetRecordValue(object record, string field)
        {
            var rowView = record as DataRowView;
            if (rowView != null) return rowView.Row.RowState == DataRowState.Deleted || rowView.Row.RowState == DataRowState.Detached && rowView.Row.Table == null ? null : rowView.Row[field];
            var row = record as DataRow;
            if (row != null) return row.RowState == DataRowState.Deleted ? null : row[field];
            PropertyDescriptor property = FindProperty(record, field);
            return property?.GetValue(record);
        }

        internal void SetRecordValue(object record, string field, object value)
        {
            settingRecordValue = true;
            try
            {
                var rowView = record as DataRowView;
                var row = rowView != null ? rowView.Row : record as DataRow;
                if (row != null)
                {
                    DataColumn column = row.Table.Columns[field];
                    row[field] = value == null ? DBNull.Value : ConvertTo(value, column.DataType);
                    return;
                }
                PropertyDescriptor property = FindProperty(record, field);
                if (property != null && !property.IsReadOnly) property.SetValue(record, ConvertTo(value, property.PropertyType));
            }
            finally { settingRecordValue = false; }
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            if (value is string && string.IsNullOrEmpty((string)value) && target != typeof(string)) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            try { return target.IsEnum ? Enum.Parse(target, Convert.ToString(value)) : Convert.ChangeType(value, target, CultureInfo.CurrentCulture); }
            catch (FormatException) { return value; }
            catch (InvalidCastException) { return value; }
        }

        /// <summary>The record (row view, row or object) a node shows, or null for an unbound node.</summary>
        public object GetDataRecordByNode(TreeListNode node) { return node?.DataRecord; }

        /// <summary>The record of the node with this id.</summary>
        public object GetDataRow(int nodeId) { return GetDataRecordByNode(FindNodeByID(nodeId)); }
        public object GetDataRow(TreeListNode node) { return GetDataRecordByNode(node); }

        public object GetFocusedRowCellValue(TreeListColumn column) { return focusedNode?.GetValue(column); }
        public object GetFocusedRowCellValue(string fieldName) { return focusedNode?.GetValue(fieldName); }

        public TreeListNode GetNodeByDataRecord(object record)
        {
            foreach (TreeListNode node in TreeListNodesIterator.All(nodes)) if (Equals(node.DataRecord, record)) return node;
            return null;
        }

        #endregion

        #region nodes

        /// <summary>Adds a node under the parent: its values in column order (object[]), or a record it shows.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNodes owner = parentNode != null ? parentNode.Nodes : nodes;
            var node = new TreeListNode(nextNodeId++, owner);
            var values = nodeData as object[];
            if (values != null)
            {
                for (int i = 0; i < values.Length && i < columns.Count; i++) node.SetValueSilently(FieldKey(columns[i]), values[i]);
            }
            else if (nodeData != null)
            {
                node.DataRecord = nodeData is DataRow && ((DataRow)nodeData).Table.DefaultView != null ? FindRowView((DataRow)nodeData) ?? nodeData : nodeData;
            }
            owner.Insert(owner.Count, node);
            NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Add));
            if (focusedNode == null) SetFocusedNodeCore(node);
            LayoutChangedInternal();
            return node;
        }

        private static object FindRowView(DataRow row)
        {
            foreach (DataRowView view in row.Table.DefaultView) if (view.Row == row) return view;
            return null;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId)); }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNode node = AppendNode(nodeData, parentNode);
            node.Tag = tag;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode node = AppendNode(nodeData, parentNodeId);
            node.ImageIndex = imageIndex; node.SelectImageIndex = selectImageIndex; node.StateImageIndex = stateImageIndex;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, CheckState checkState)
        {
            TreeListNode node = AppendNode(nodeData, parentNode);
            node.CheckState = checkState;
            return node;
        }

        private static string FieldKey(TreeListColumn column)
        {
            return string.IsNullOrEmpty(column.FieldName) ? (column.Name ?? string.Empty) : column.FieldName;
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null || node.TreeList != this) return;
            if (editorNode != null && (editorNode == node || editorNode.HasAsParent(node))) HideEditor();
            TreeListNode next = null;
            if (focusedNode != null && (focusedNode == node || focusedNode.HasAsParent(node)))
                next = node.NextNode ?? node.PrevNode ?? node.ParentNode;
            foreach (TreeListNode removed in TreeListNodesIterator.All(node.Nodes)) selection.RemoveSilently(removed);
            selection.RemoveSilently(node);
            node.Owner.RemoveInternal(node);
            NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Remove));
            visibleNodes = null;
            if (next != null || (focusedNode != null && focusedNode.TreeList != this)) SetFocusedNodeCore(next);
            LayoutChangedInternal();
        }

        public void DeleteSelectedNodes()
        {
            foreach (TreeListNode node in selection.ToArray()) DeleteNode(node);
        }

        public void ClearNodes()
        {
            CloseEditor();
            ClearNodesCore();
            SetFocusedNodeCore(null);
            LayoutChangedInternal();
        }

        private void ClearNodesCore()
        {
            nodes.ClearInternal();
            selection.ClearSilently();
            focusedNode = null;
            topVisibleIndex = 0;
            visibleNodes = null;
        }

        /// <summary>Moves a node under another (or to the root when destination is null).</summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode) { return MoveNode(sourceNode, destinationNode, false); }

        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource)
        {
            if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode))) return false;
            TreeListNodes owner = destinationNode != null ? destinationNode.Nodes : nodes;
            owner.Insert(owner.Count, sourceNode);
            if (modifySource && destinationNode != null && sourceNode.DataRecord != null && RecordHasField(sourceNode.DataRecord, parentFieldName, null))
                SetRecordValue(sourceNode.DataRecord, parentFieldName, destinationNode.GetValue(keyFieldName));
            LayoutChangedInternal();
            return true;
        }

        /// <summary>Moves a node to a place among its siblings.</summary>
        public void SetNodeIndex(TreeListNode node, int index)
        {
            if (node?.Owner == null) return;
            TreeListNodes owner = node.Owner;
            owner.RemoveInternal(node);
            owner.Insert(index < 0 ? owner.Count : index, node);
            LayoutChangedInternal();
        }

        public int GetNodeIndex(TreeListNode node) { return node == null || node.Owner == null ? -1 : node.Owner.IndexOf(node); }

        public TreeListNode FindNodeByID(int nodeId)
        {
            foreach (TreeListNode node in TreeListNodesIterator.All(nodes)) if (node.Id == nodeId) return node;
            return null;
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            foreach (TreeListNode node in TreeListNodesIterator.All(nodes))
                if (KeyComparer.AreEqual(node.GetValue(fieldName), cellValue)) return node;
            return null;
        }

        /// <summary>The first node whose field holds the value.</summary>
        public TreeListNode LookupTable(string fieldName, object value) { return FindNodeByFieldValue(fieldName, value); }

        /// <summary>Focuses the first node the condition picks.</summary>
        public TreeListNode SetFocusedNodeProperties(Predicate<TreeListNode> match)
        {
            TreeListNode node = FindNode(match);
            if (node != null) FocusedNode = node;
            return node;
        }

        /// <summary>The node's row number among the shown rows.</summary>
        public int GetDisplayIndex(TreeListNode node) { return GetVisibleIndexByNode(node); }

        public TreeListNode FindNodeByKeyID(object keyID) { return FindNodeByFieldValue(keyFieldName, keyID); }

        public TreeListNode FindNode(Predicate<TreeListNode> match)
        {
            foreach (TreeListNode node in TreeListNodesIterator.All(nodes)) if (match(node)) return node;
            return null;
        }

        public TreeListNode[] FindNodes(Predicate<TreeListNode> match)
        {
            var found = new List<TreeListNode>();
            foreach (TreeListNode node in TreeListNodesIterator.All(nodes)) if (match(node)) found.Add(node);
            return found.ToArray();
        }

        /// <summary>All nodes, parents before their children.</summary>
        public List<TreeListNode> GetNodeList() { return new List<TreeListNode>(TreeListNodesIterator.All(nodes)); }

        public void CheckAll() { foreach (TreeListNode node in TreeListNodesIterator.All(nodes)) node.CheckState = CheckState.Checked; }
        public void UncheckAll() { foreach (TreeListNode node in TreeListNodesIterator.All(nodes)) node.CheckState = CheckState.Unchecked; }

        /// <summary>Sets a node's check state; with recursive, its children follow and its parents show the mix.</summary>
        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            node.CheckState = state;
            if (!recursive) return;
            foreach (TreeListNode child in TreeListNodesIterator.All(node.Nodes)) child.CheckState = state;
            UpdateParentCheckStates(node);
        }

        public void SetNodeCheckState(TreeListNode node, CheckState state) { SetNodeCheckState(node, state, false); }

        private void UpdateParentCheckStates(TreeListNode node)
        {
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                bool allChecked = true, allUnchecked = true;
                foreach (TreeListNode child in parent.Nodes)
                {
                    if (child.CheckState != CheckState.Checked) allChecked = false;
                    if (child.CheckState != CheckState.Unchecked) allUnchecked = false;
                }
                parent.CheckState = allChecked ? CheckState.Checked : allUnchecked ? CheckState.Unchecked : CheckState.Indeterminate;
            }
        }

        public void ExpandAll() { BeginUpdate(); foreach (TreeListNode node in nodes.ToArray()) node.ExpandAll(); EndUpdate(); }

        /// <summary>
        /// Shows the column chooser: a box listing the tree's columns, ticked when shown; ticking or unticking one
        /// shows or hides it.
        /// </summary>
        public void ShowColumnsCustomization()
        {
            // The chooser differs from DevExpress's Customization Form. It lists every column with
            // a tick box that shows or hides the column at once, where DevExpress's form lists the
            // hidden columns for dragging into the header. It also opens at a fixed size, without
            // using CustomizationFormBounds.
            var form = new Form { Text = "Customization", FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, Size = new Size(200, 260) };
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (TreeListColumn column in Columns)
                list.Items.Add(new CustomizationItem(column), column.Visible);
            list.ItemCheck += (sender, e) => ((CustomizationItem)list.Items[e.Index]).Column.Visible = e.NewValue == CheckState.Checked;
            form.Controls.Add(list);
            form.Show(FindForm());
        }

        private sealed class CustomizationItem
        {
            public CustomizationItem(TreeListColumn column) { Column = column; }
            public TreeListColumn Column { get; private set; }
            public override string ToString() { return string.IsNullOrEmpty(Column.Caption) ? Column.FieldName : Column.Caption; }
        }
        public void CollapseAll() { BeginUpdate(); foreach (TreeListNode node in nodes.ToArray()) node.CollapseAll(); EndUpdate(); }

        /// <summary>Expands the nodes above the level and collapses the rest.</summary>
        public void ExpandToLevel(int level)
        {
            BeginUpdate();
            foreach (TreeListNode node in TreeListNodesIterator.All(nodes)) node.Expanded = node.Level < level;
            EndUpdate();
        }

        internal bool RaiseBeforeExpandCollapse(TreeListNode node, bool expand)
        {
            if (expand)
            {
                var e = new BeforeExpandEventArgs(node);
                BeforeExpand?.Invoke(this, e);
                return e.CanExpand;
            }
            var c = new BeforeCollapseEventArgs(node);
            BeforeCollapse?.Invoke(this, c);
            if (c.CanCollapse && focusedNode != null && focusedNode.HasAsParent(node)) SetFocusedNodeCore(node);
            return c.CanCollapse;
        }

        internal void RaiseAfterExpandCollapse(TreeListNode node, bool expanded)
        {
            visibleNodes = null;
            if (expanded) AfterExpand?.Invoke(this, new NodeEventArgs(node));
            else AfterCollapse?.Invoke(this, new NodeEventArgs(node));
        }

        internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value) { RaiseCellValueChanged(node, column, value, false); }

        private void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value, bool byUser)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value) { ChangedByUser = byUser });
            Invalidate();
        }

        /// <summary>The nodes shown as rows, top to bottom (expanded parents' visible children).</summary>
        internal List<TreeListNode> GetVisibleNodes()
        {
            if (visibleNodes != null) return visibleNodes;
            if (buildingVisibleNodes) return new List<TreeListNode>();
            var shown = new List<TreeListNode>();
            buildingVisibleNodes = true;
            try { AddVisible(nodes, shown); }
            finally { buildingVisibleNodes = false; }
            visibleNodes = shown;
            return shown;
        }

        private void AddVisible(TreeListNodes level, List<TreeListNode> shown)
        {
            foreach (TreeListNode node in SortedForDisplay(level))
            {
                if (!PassesFilter(node) || !node.Visible) continue;
                shown.Add(node);
                if (node.Expanded) AddVisible(node.Nodes, shown);
            }
        }

        /// <summary>The nodes of one level in the order the sorted columns (SortOrder, by SortIndex) give.</summary>
        private IEnumerable<TreeListNode> SortedForDisplay(TreeListNodes level)
        {
            var sortColumns = new List<TreeListColumn>();
            foreach (TreeListColumn column in columns) if (column.SortOrder != SortOrder.None) sortColumns.Add(column);
            if (sortColumns.Count == 0 || level.Count < 2) return level;
            sortColumns.Sort((a, b) => (a.SortIndex < 0 ? int.MaxValue : a.SortIndex).CompareTo(b.SortIndex < 0 ? int.MaxValue : b.SortIndex));
            var ordered = new List<TreeListNode>(level);
            var position = new Dictionary<TreeListNode, int>();
            for (int i = 0; i < ordered.Count; i++) position[ordered[i]] = i;
            ordered.Sort((x, y) =>
            {
                foreach (TreeListColumn column in sortColumns)
                {
                    int result = CompareValues(x, y, column);
                    if (result != 0) return column.SortOrder == SortOrder.Descending ? -result : result;
                }
                return position[x].CompareTo(position[y]);
            });
            return ordered;
        }

        private int CompareValues(TreeListNode x, TreeListNode y, TreeListColumn column)
        {
            object a = x.GetValue(column), b = y.GetValue(column);
            if (CustomColumnSort != null)
            {
                var custom = new CustomColumnSortEventArgs(x, y, a, b, column, column.SortOrder == SortOrder.Descending ? Data.ColumnSortOrder.Descending : Data.ColumnSortOrder.Ascending);
                CustomColumnSort(this, custom);
                if (custom.Handled) return custom.Result;
            }
            if (CompareNodeValues != null)
            {
                var e = new CompareNodeValuesEventArgs(x, y, a, b, column, column.SortOrder == SortOrder.Descending ? Data.ColumnSortOrder.Descending : Data.ColumnSortOrder.Ascending);
                CompareNodeValues(this, e);
                if (e.Result != 0) return e.Result;
            }
            if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        private bool PassesFilter(TreeListNode node)
        {
            if (!MatchesFind(node)) return false;
            foreach (TreeListColumn column in columns)
                if (column.FilterInfo != null && !column.FilterInfo.Fit(node)) return false;
            if (FilterNode == null) return true;
            var e = new FilterNodeEventArgs(node);
            FilterNode(this, e);
            return true;
        }

        public int GetVisibleIndexByNode(TreeListNode node) { return node == null ? -1 : GetVisibleNodes().IndexOf(node); }

        public TreeListNode GetNodeByVisibleIndex(int visibleIndex)
        {
            List<TreeListNode> shown = GetVisibleNodes();
            return visibleIndex >= 0 && visibleIndex < shown.Count ? shown[visibleIndex] : null;
        }

        /// <summary>Expands the node's parents and scrolls the node into view.</summary>
        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null) return;
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode) parent.Expanded = true;
            int index = GetVisibleIndexByNode(node);
            if (index < 0) return;
            if (index < topVisibleIndex) TopVisibleNodeIndex = index;
            else if (index >= topVisibleIndex + VisibleRowCapacity) TopVisibleNodeIndex = index - VisibleRowCapacity + 1;
        }

        #endregion

        #region focus and selection

        public void SetFocusedNode(TreeListNode node) { FocusedNode = node; }

        private void SetFocusedNodeCore(TreeListNode node)
        {
            if (node != null && node.TreeList != this) node = null;
            if (focusedNode == node && (node == null || node.TreeList == this)) return;
            var before = new BeforeFocusNodeEventArgs(focusedNode, node);
            BeforeFocusNode?.Invoke(this, before);
            if (!before.CanFocus) return;
            CloseEditor();
            TreeListNode old = focusedNode != null && focusedNode.TreeList == this ? focusedNode : null;
            focusedNode = node;
            if (!OptionsSelection.MultiSelect) selection.SetSilently(node);
            if (node != null) MakeNodeVisible(node);
            if (focusChangeLock > 0) { if (focusChangedWhileLocked == null) focusChangedWhileLocked = new FocusedNodeChangedEventArgs(old, node); }
            else FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            if (node != null) AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
            if (!OptionsSelection.MultiSelect) SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void SelectNode(TreeListNode node) { selection.Add(node); }
        public void SelectNodes(TreeListNode startNode, TreeListNode endNode) { selection.SelectRange(startNode, endNode); }
        public void SelectAll() { selection.Set(GetVisibleNodes()); }
        public void ClearSelection() { selection.Clear(); }

        internal void RaiseSelectionChanged() { SelectionChanged?.Invoke(this, EventArgs.Empty); Invalidate(); }

        public void MoveFirst() { FocusedNode = GetNodeByVisibleIndex(0); }
        public void MoveLast() { List<TreeListNode> shown = GetVisibleNodes(); FocusedNode = shown.Count > 0 ? shown[shown.Count - 1] : null; }
        public void MoveNext() { if (focusedNode != null && focusedNode.NextVisibleNode != null) FocusedNode = focusedNode.NextVisibleNode; }

        #endregion

        #region display text and editors

        /// <summary>The value a cell shows (GetNodeDisplayValue may change it).</summary>
        public object GetNodeValue(TreeListNode node, TreeListColumn column)
        {
            object value = node.GetValue(column);
            if (GetNodeDisplayValue != null)
            {
                var e = new GetNodeDisplayValueEventArgs(node, column, value);
                GetNodeDisplayValue(this, e);
                value = e.Value;
            }
            return value;
        }

        public object GetNodeValue(TreeListNode node, string fieldName)
        {
            TreeListColumn column = columns.ColumnByFieldName(fieldName);
            return column != null ? GetNodeValue(node, column) : node.GetValue(fieldName);
        }

        /// <summary>The text a cell shows: the column's editor and format, then CustomColumnDisplayText.</summary>
        public string GetDisplayText(TreeListNode node, TreeListColumn column)
        {
            object value = GetNodeValue(node, column);
            RepositoryItem item = GetCellEditor(node, column, false);
            string text;
            if (item != null && !(item is RepositoryItemCheckEdit)) text = item.GetDisplayText(column.Format.FormatType != FormatType.None ? column.Format : item.DisplayFormat, value);
            else text = column.Format.GetDisplayText(value);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(node, column, value, text);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text ?? string.Empty;
        }

        /// <summary>The repository item a cell uses: CustomNodeCellEdit's choice, or the column's.</summary>
        public RepositoryItem GetCellEditor(TreeListNode node, TreeListColumn column, bool forEditing)
        {
            RepositoryItem item = column.ColumnEdit;
            if (CustomNodeCellEdit != null)
            {
                var e = new GetCustomNodeCellEditEventArgs(node, column, item);
                CustomNodeCellEdit(this, e);
                item = e.RepositoryItem;
            }
            if (forEditing && CustomNodeCellEditForEditing != null)
            {
                var e = new GetCustomNodeCellEditEventArgs(node, column, item);
                CustomNodeCellEditForEditing(this, e);
                item = e.RepositoryItem;
            }
            return item;
        }

        private bool CanEdit(TreeListNode node, TreeListColumn column)
        {
            if (node == null || column == null || node.ReadOnly || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly) return false;
            if (!column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly) return false;
            return true;
        }

        /// <summary>Opens the editor of the focused cell (ShowingEditor may cancel it).</summary>
        public void ShowEditor()
        {
            TreeListNode node = focusedNode;
            TreeListColumn column = focusedColumn ?? FirstVisibleColumn();
            if (activeEditor != null || !CanEdit(node, column)) return;
            var showing = new CancelEventArgs();
            ShowingEditor?.Invoke(this, showing);
            if (showing.Cancel) return;
            Rectangle bounds = GetCellBounds(node, column);
            if (bounds.IsEmpty) return;
            RepositoryItem item = GetCellEditor(node, column, true) ?? new RepositoryItemTextEdit();
            BaseEdit editor = item.CreateEditor();
            editor.EditValue = node.GetValue(column);
            editor.IsModified = false;
            editor.Bounds = bounds;
            editorNode = node;
            editorColumn = column;
            activeEditor = editor;
            editor.KeyDown += OnEditorKeyDown;
            editor.Leave += OnEditorLeave;
            Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !(sender is MemoEdit)) { CloseEditor(); Focus(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { HideEditor(); Focus(); e.Handled = true; }
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            var popup = sender as PopupBaseEdit;
            if (popup != null && popup.IsPopupOpen) return;
            if (OptionsBehavior.CloseEditorOnLostFocus) BeginInvokeIfCreated(new Action(CloseEditor));
        }

        private void BeginInvokeIfCreated(Action action)
        {
            if (IsHandleCreated) BeginInvoke(action); else action();
        }

        /// <summary>Writes the editor's value to the cell (ValidatingEditor may refuse it) and closes the editor.</summary>
        public void CloseEditor()
        {
            if (activeEditor == null) return;
            if (PostEditor()) HideEditor();
        }

        /// <summary>Writes the editor's value to the cell, keeping the editor open.</summary>
        public bool PostEditor()
        {
            if (activeEditor == null) return true;
            if (!activeEditor.IsModified) return true;
            var validate = new BaseContainerValidateEditorEventArgs(activeEditor.EditValue);
            ValidatingEditor?.Invoke(this, validate);
            if (!validate.Valid)
            {
                var invalid = new InvalidValueExceptionEventArgs(validate.ErrorText, validate.Value);
                InvalidValueException?.Invoke(this, invalid);
                if (invalid.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(FindForm(), validate.ErrorText);
                // ExceptionMode.ThrowException only keeps the editor open here, the same as
                // NoAction, whereas DevExpress throws an exception in that mode.
                return invalid.ExceptionMode == ExceptionMode.Ignore;
            }
            // The value is posted once: a handler of the write that reloads the nodes closes the editor without
            // posting it again.
            activeEditor.IsModified = false;
            SetCellValueByUser(editorNode, editorColumn, validate.Value);
            return true;
        }

        private void SetCellValueByUser(TreeListNode node, TreeListColumn column, object value)
        {
            // The cell's value before the change, read before the handlers of the change may write the value.
            object old = node.GetValue(column);
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(node, column, value) { ChangedByUser = true });
            if (node.DataRecord != null && RecordHasField(node.DataRecord, column.FieldName, column)) SetRecordValue(node.DataRecord, column.FieldName, value);
            else node.SetValueSilently(FieldKey(column), value);
            if (!Equals(old, value)) RaiseCellValueChanged(node, column, value, true);
        }

        /// <summary>Closes the editor without writing its value.</summary>
        public void HideEditor()
        {
            BaseEdit editor = activeEditor;
            if (editor == null) return;
            activeEditor = null;
            editorNode = null;
            editorColumn = null;
            editor.KeyDown -= OnEditorKeyDown;
            editor.Leave -= OnEditorLeave;
            Controls.Remove(editor);
            editor.Properties.OwnerEdit = null;
            editor.Dispose();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void CancelCurrentEdit() { HideEditor(); }

        #endregion

        #region hit testing and layout

        private int RowHeightValue { get { return RowHeight > 0 ? RowHeight : Font.Height + 6; } }
        private int ColumnHeaderHeight { get { return !OptionsView.ShowColumns ? 0 : ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : Font.Height + 8; } }
        private int BandRowHeight { get { return BandPanelRowHeight > 0 ? BandPanelRowHeight : Font.Height + 8; } }
        private bool ShowBands { get { return bands.Count > 0 && OptionsView.ShowBandsMode; } }
        private int BandDepth { get { return ShowBands ? Depth(bands) : 0; } }
        private int HeaderHeight { get { return OptionsView.ShowColumns ? BandDepth * BandRowHeight + ColumnHeaderHeight : 0; } }
        private int IndicatorWidthValue { get { return !OptionsView.ShowIndicator ? 0 : IndicatorWidth > 0 ? IndicatorWidth : 16; } }
        private int FooterHeight { get { return OptionsView.ShowSummaryFooter ? RowHeightValue : 0; } }
        private Rectangle DataArea
        {
            get
            {
                int right = ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0);
                int bottom = ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0) - FooterHeight;
                int top = PanelTop + HeaderHeight;
                return new Rectangle(0, top, Math.Max(0, right), Math.Max(0, bottom - top));
            }
        }

        private int VisibleRowCapacity { get { return Math.Max(1, DataArea.Height / Math.Max(1, RowHeightValue)); } }

        private static int Depth(TreeListBandCollection level)
        {
            int depth = 0;
            foreach (TreeListBand band in level) if (band.Visible) depth = Math.Max(depth, 1 + Depth(band.Bands));
            return depth;
        }

        /// <summary>The visible columns left to right: by band when bands are shown, else by VisibleIndex.</summary>
        private List<TreeListColumn> GetVisibleColumns()
        {
            var result = new List<TreeListColumn>();
            if (ShowBands) AddBandColumns(bands, result);
            else
            {
                foreach (TreeListColumn column in columns) if (column.Visible && column.VisibleIndex >= 0) result.Add(column);
                result.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : columns.IndexOf(a).CompareTo(columns.IndexOf(b)));
            }
            return result;
        }

        private void AddBandColumns(TreeListBandCollection level, List<TreeListColumn> result)
        {
            foreach (TreeListBand band in level)
            {
                if (!band.Visible) continue;
                if (band.Bands.Count > 0) { AddBandColumns(band.Bands, result); continue; }
                var own = new List<TreeListColumn>();
                foreach (TreeListColumn column in band.Columns) if (column.Visible && column.TreeList == this) own.Add(column);
                own.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                result.AddRange(own);
            }
        }

        private TreeListColumn FirstVisibleColumn() { List<TreeListColumn> shown = GetVisibleColumns(); return shown.Count > 0 ? shown[0] : null; }

        /// <summary>The drawn width of each visible column (stretched to the client width with AutoWidth).</summary>
        private Dictionary<TreeListColumn, int> ColumnWidths(List<TreeListColumn> shown)
        {
            var widths = new Dictionary<TreeListColumn, int>();
            int total = 0;
            foreach (TreeListColumn column in shown) total += column.Width;
            int available = DataArea.Width - IndicatorWidthValue;
            bool stretch = OptionsView.AutoWidth && total > 0 && available > 0;
            int used = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                int width = stretch ? (i == shown.Count - 1 ? available - used : shown[i].Width * available / total) : shown[i].Width;
                widths[shown[i]] = Math.Max(1, width);
                used += widths[shown[i]];
            }
            return widths;
        }

        private int TotalColumnsWidth()
        {
            int total = 0;
            foreach (KeyValuePair<TreeListColumn, int> pair in ColumnWidths(GetVisibleColumns())) total += pair.Value;
            return total;
        }

        /// <summary>A cell's rectangle in client coordinates, or empty when it is not shown.</summary>
        public Rectangle GetCellBounds(TreeListNode node, TreeListColumn column)
        {
            int row = GetVisibleIndexByNode(node) - topVisibleIndex;
            if (row < 0 || row >= VisibleRowCapacity + 1) return Rectangle.Empty;
            List<TreeListColumn> shown = GetVisibleColumns();
            Dictionary<TreeListColumn, int> widths = ColumnWidths(shown);
            int x = IndicatorWidthValue - leftCoord;
            foreach (TreeListColumn c in shown)
            {
                int width = widths[c];
                if (c == column)
                {
                    int indent = c == shown[0] ? TreeIndent(node) : 0;
                    return new Rectangle(x + indent, DataArea.Top + row * RowHeightValue, Math.Max(10, width - indent), RowHeightValue);
                }
                x += width;
            }
            return Rectangle.Empty;
        }

        /// <summary>The room the tree takes left of the first column's text: levels, button, check box and image.</summary>
        private int TreeIndent(TreeListNode node)
        {
            int indent = node.Level * TreeLevelWidth + (OptionsView.ShowRoot ? TreeLevelWidth : 0);
            if (OptionsView.ShowCheckBoxes) indent += 16;
            if (ImageOf(SelectImageList, node.ImageIndex) != null) indent += 18;
            return indent;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var info = new TreeListHitInfo { MousePoint = point, HitInfoType = HitInfoType.None };
            if (!ClientRectangle.Contains(point)) return info;
            List<TreeListColumn> shown = GetVisibleColumns();
            Dictionary<TreeListColumn, int> widths = ColumnWidths(shown);
            TreeListColumn column = null;
            Rectangle columnBounds = Rectangle.Empty;
            int x = IndicatorWidthValue - leftCoord;
            foreach (TreeListColumn c in shown)
            {
                if (point.X >= x && point.X < x + widths[c]) { column = c; columnBounds = new Rectangle(x, 0, widths[c], 0); break; }
                x += widths[c];
            }
            if (point.Y < PanelTop) return info;
            if (point.Y < PanelTop + HeaderHeight)
            {
                point.Y -= PanelTop;
                int bandHeight = BandDepth * BandRowHeight;
                info.Column = point.Y >= bandHeight ? column : null;
                info.HitInfoType = point.Y >= bandHeight ? (column != null ? (point.X >= columnBounds.Right - 4 ? HitInfoType.ColumnEdge : HitInfoType.Column) : HitInfoType.ColumnPanel) : HitInfoType.BandPanel;
                if (point.X < IndicatorWidthValue) info.HitInfoType = HitInfoType.ColumnPanel;
                return info;
            }
            Rectangle area = DataArea;
            if (point.Y >= area.Bottom) { info.HitInfoType = point.Y < area.Bottom + FooterHeight ? HitInfoType.Footer : HitInfoType.None; return info; }
            int row = (point.Y - area.Top) / RowHeightValue + topVisibleIndex;
            TreeListNode node = GetNodeByVisibleIndex(row);
            if (node == null) { info.HitInfoType = HitInfoType.Empty; return info; }
            info.Node = node;
            info.Column = column;
            info.Bounds = new Rectangle(columnBounds.X, area.Top + (row - topVisibleIndex) * RowHeightValue, columnBounds.Width, RowHeightValue);
            if (point.X < IndicatorWidthValue) { info.HitInfoType = HitInfoType.Indicator; return info; }
            if (column != null && shown.Count > 0 && column == shown[0])
            {
                int offset = point.X - columnBounds.X;
                int levelStart = node.Level * TreeLevelWidth;
                int buttonEnd = levelStart + (OptionsView.ShowRoot ? TreeLevelWidth : 0);
                if (offset < levelStart) { info.HitInfoType = HitInfoType.RowIndent; return info; }
                if (offset < buttonEnd) { info.HitInfoType = node.HasChildren && OptionsView.ShowButtons ? HitInfoType.Button : HitInfoType.RowIndent; return info; }
                if (OptionsView.ShowCheckBoxes && offset < buttonEnd + 16) { info.HitInfoType = HitInfoType.CheckBox; return info; }
                if (offset < TreeIndent(node)) { info.HitInfoType = HitInfoType.SelectImage; return info; }
            }
            info.HitInfoType = column != null ? HitInfoType.Cell : HitInfoType.Row;
            return info;
        }

        private void UpdateScrollBars()
        {
            if (!IsHandleCreated && Parent == null) return;
            int count = GetVisibleNodes().Count;
            int capacity = VisibleRowCapacity;
            bool needV = VertScrollVisibility == ScrollVisibility.Always || (VertScrollVisibility != ScrollVisibility.Never && count > capacity);
            vScroll.Visible = needV;
            if (needV)
            {
                vScroll.Maximum = Math.Max(0, count - 1);
                vScroll.LargeChange = capacity;
                vScroll.SmallChange = 1;
                topVisibleIndex = Math.Min(topVisibleIndex, Math.Max(0, count - capacity));
                if (vScroll.Value != topVisibleIndex) vScroll.Value = topVisibleIndex;
            }
            else topVisibleIndex = 0;
            int total = TotalColumnsWidth() + IndicatorWidthValue;
            bool needH = HorzScrollVisibility == ScrollVisibility.Always
                         || (HorzScrollVisibility != ScrollVisibility.Never && !OptionsView.AutoWidth && total > ClientSize.Width - (needV ? vScroll.Width : 0));
            hScroll.Visible = needH;
            if (needH)
            {
                hScroll.Maximum = total;
                hScroll.LargeChange = Math.Max(1, ClientSize.Width);
                leftCoord = Math.Min(leftCoord, Math.Max(0, total - ClientSize.Width));
                if (hScroll.Value != leftCoord) hScroll.Value = leftCoord;
            }
            else leftCoord = 0;
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); UpdateScrollBars(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); UpdateScrollBars(); }

        internal int GetColumnX(TreeListColumn column)
        {
            List<TreeListColumn> shown = GetVisibleColumns();
            Dictionary<TreeListColumn, int> widths = ColumnWidths(shown);
            int x = IndicatorWidthValue - leftCoord;
            foreach (TreeListColumn c in shown) { if (c == column) return x; x += widths[c]; }
            return -1;
        }

        internal void BestFitColumn(TreeListColumn column)
        {
            using (Graphics graphics = CreateGraphics())
            {
                int width = (int)graphics.MeasureString(column.GetCaption(), Font).Width + 12;
                foreach (TreeListNode node in BestFitNodes())
                    width = Math.Max(width, (int)graphics.MeasureString(GetDisplayText(node, column), Font).Width + 8 + (column == FirstVisibleColumn() ? TreeIndent(node) : 0));
                column.Width = width;
            }
        }

        public void BestFitColumns()
        {
            foreach (TreeListColumn column in GetVisibleColumns())
                BestFitColumn(column);
        }

        #endregion

        #region mouse and keyboard

        private TreeListColumn resizingColumn;
        private int resizeStartX;
        private int resizeStartWidth;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused && activeEditor == null) Focus();
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.ColumnEdge && e.Button == MouseButtons.Left && OptionsCustomization.AllowColumnResizing && hit.Column.OptionsColumn.AllowSize)
            {
                resizingColumn = hit.Column; resizeStartX = e.X; resizeStartWidth = hit.Column.Width;
                return;
            }
            if (hit.Node == null) return;
            if (e.Button == MouseButtons.Right && !OptionsSelection.SelectNodesOnRightClick && selection.Contains(hit.Node)) return;
            bool wasFocusedCell = hit.Node == focusedNode && hit.Column == focusedColumn;
            if (hit.HitInfoType == HitInfoType.Button) { hit.Node.Expanded = !hit.Node.Expanded; return; }
            if (OptionsSelection.MultiSelect)
            {
                if ((ModifierKeys & Keys.Control) != 0) { if (selection.Contains(hit.Node)) selection.Remove(hit.Node); else selection.Add(hit.Node); selectionAnchor = hit.Node; }
                else SelectByUser(hit.Node, (ModifierKeys & Keys.Shift) != 0, focusedNode);
            }
            FocusedNode = hit.Node;
            if (focusedNode != hit.Node) return;
            if (hit.Column != null && hit.Column.OptionsColumn.AllowFocus) FocusedColumn = hit.Column;
            if (hit.HitInfoType == HitInfoType.CheckBox) { ToggleCheck(hit.Node); return; }
            if (hit.HitInfoType != HitInfoType.Cell || e.Button != MouseButtons.Left || e.Clicks > 1) return;
            RepositoryItem item = GetCellEditor(hit.Node, hit.Column, true);
            if (item is RepositoryItemCheckEdit)
            {
                if (!CanEdit(hit.Node, hit.Column)) return;
                var showing = new CancelEventArgs();
                ShowingEditor?.Invoke(this, showing);
                if (showing.Cancel) return;
                var check = (RepositoryItemCheckEdit)item;
                CheckState state = check.GetStateByValue(hit.Node.GetValue(hit.Column));
                SetCellValueByUser(hit.Node, hit.Column, check.GetValueByState(state == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked));
                return;
            }
            if (wasFocusedCell || OptionsBehavior.ImmediateEditor && item != null) ShowEditor();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (resizingColumn != null) { resizingColumn.Width = Math.Max(resizingColumn.MinWidth, resizeStartWidth + e.X - resizeStartX); return; }
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            Cursor = hit.HitInfoType == HitInfoType.ColumnEdge && OptionsCustomization.AllowColumnResizing ? Cursors.VSplit : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (resizingColumn != null)
            {
                TreeListColumn column = resizingColumn;
                resizingColumn = null;
                ColumnWidthChanged?.Invoke(this, new ColumnWidthEventArgs(column));
                if (column.ParentBand != null) BandWidthChanged?.Invoke(this, new BandEventArgs(column.ParentBand));
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Node == null || activeEditor != null) return;
            if (hit.HitInfoType == HitInfoType.Cell && CanEdit(hit.Node, hit.Column) && GetCellEditor(hit.Node, hit.Column, true) != null) { ShowEditor(); return; }
            if (OptionsBehavior.AllowExpandOnDblClick && hit.Node.HasChildren) hit.Node.Expanded = !hit.Node.Expanded;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopVisibleNodeIndex -= Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines;
        }

        private void ToggleCheck(TreeListNode node)
        {
            CheckState next = node.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            var before = new CheckNodeEventArgs(node, node.CheckState, next);
            BeforeCheckNode?.Invoke(this, before);
            if (!before.CanCheck) return;
            SetNodeCheckState(node, before.State, OptionsBehavior.AllowRecursiveNodeChecking);
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End: case Keys.Enter:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// In multi-select mode, the node the user focuses is selected alone, or with SHIFT the shown nodes from
        /// where the user's selection began (the node focused before, when none began) to it.
        /// </summary>
        private void SelectByUser(TreeListNode node, bool range, TreeListNode from)
        {
            if (!range || selectionAnchor == null || GetVisibleIndexByNode(selectionAnchor) < 0) selectionAnchor = range && from != null ? from : node;
            if (range) selection.SelectRange(selectionAnchor, node); else selection.Set(node);
        }

        private TreeListNode selectionAnchor;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            TreeListNode before = focusedNode;
            List<TreeListNode> shown = GetVisibleNodes();
            int index = GetVisibleIndexByNode(focusedNode);
            switch (e.KeyCode)
            {
                case Keys.Up: if (index > 0) FocusedNode = shown[index - 1]; break;
                case Keys.Down: if (index + 1 < shown.Count) FocusedNode = shown[index + 1]; break;
                case Keys.PageUp: if (shown.Count > 0) FocusedNode = shown[Math.Max(0, index - VisibleRowCapacity)]; break;
                case Keys.PageDown: if (shown.Count > 0) FocusedNode = shown[Math.Min(shown.Count - 1, index + VisibleRowCapacity)]; break;
                case Keys.Home: if (e.Control) MoveFirst(); else MoveColumn(-int.MaxValue); break;
                case Keys.End: if (e.Control) MoveLast(); else MoveColumn(int.MaxValue); break;
                case Keys.Left:
                    if (focusedNode != null && focusedColumn == FirstVisibleColumn())
                    {
                        if (focusedNode.Expanded && focusedNode.HasChildren) focusedNode.Expanded = false;
                        else if (focusedNode.ParentNode != null) FocusedNode = focusedNode.ParentNode;
                    }
                    else MoveColumn(-1);
                    break;
                case Keys.Right:
                    if (focusedNode != null && focusedNode.HasChildren && !focusedNode.Expanded && focusedColumn == FirstVisibleColumn()) focusedNode.Expanded = true;
                    else MoveColumn(1);
                    break;
                case Keys.Add: if (focusedNode != null) focusedNode.Expanded = true; break;
                case Keys.Subtract: if (focusedNode != null) focusedNode.Expanded = false; break;
                case Keys.Space: if (focusedNode != null && OptionsView.ShowCheckBoxes) ToggleCheck(focusedNode); break;
                case Keys.Enter: case Keys.F2: ShowEditor(); break;
                default: return;
            }
            if (OptionsSelection.MultiSelect && focusedNode != null && focusedNode != before) SelectByUser(focusedNode, e.Shift, before);
            e.Handled = true;
        }

        private void MoveColumn(int delta)
        {
            List<TreeListColumn> shown = GetVisibleColumns();
            if (shown.Count == 0) return;
            int index = Math.Max(0, shown.IndexOf(focusedColumn));
            long target = Math.Max(0, Math.Min(shown.Count - 1, (long)index + delta));
            FocusedColumn = shown[(int)target];
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) { HideEditor(); UnhookDataSource(); }
            base.Dispose(disposing);
        }

        /// <summary>The check box style the tree list gives its nodes.</summary>
        public NodeCheckBoxStyle CheckBoxBehaviour { get; set; }

        /// <summary>Whether best fit measures only the nodes shown (not those inside collapsed parents).</summary>
        public bool BestFitVisibleOnly { get; set; }

        /// <summary>The nodes best fit measures: the shown ones, or all of them.</summary>
        private IEnumerable<TreeListNode> BestFitNodes()
        {
            return BestFitVisibleOnly ? (IEnumerable<TreeListNode>)GetVisibleNodes() : TreeListNodesIterator.All(nodes);
        }

        /// <summary>Best fit of every shown column; with applyAutoWidth (and no auto width) the columns are then
        /// scaled so that together they fill the tree list's width.</summary>
        public void BestFitColumns(bool applyAutoWidth)
        {
            BestFitColumns();
            if (!applyAutoWidth || OptionsView.AutoWidth) return;
            List<TreeListColumn> shown = GetVisibleColumns();
            int total = 0;
            foreach (TreeListColumn column in shown) total += column.Width;
            int available = DataArea.Width - IndicatorWidthValue;
            if (total <= 0 || available <= 0) return;
            int used = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                int width = Math.Max(1, i == shown.Count - 1 ? available - used : shown[i].Width * available / total);
                used += width;
                shown[i].Width = width;
            }
        }
    }

    /// <summary>The text typed into the tree list's find box.</summary>
    public class TreeListSearchInfo
    {
        public string SearchText { get; set; } = string.Empty;
    }

    /// <summary>The data the tree list shows; Clear drops its nodes and its data source.</summary>
    public class TreeListDataController
    {
        private readonly TreeList treeList;
        public TreeListDataController(TreeList treeList) { this.treeList = treeList; }
        public object DataSource { get { return treeList.DataSource; } }
        public void Clear() { treeList.DataSource = null; treeList.ClearNodes(); }
    }

    /// <summary>The selected nodes of a tree list.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public TreeListMultiSelection(TreeList treeList) { this.treeList = treeList; }

        public int Count { get { return nodes.Count; } }
        public int Length { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }

        public bool Contains(TreeListNode node) { return nodes.Contains(node); }
        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }
        public int Index(TreeListNode node) { return nodes.IndexOf(node); }
        public TreeListNode[] ToArray() { return nodes.ToArray(); }

        public void Add(TreeListNode node)
        {
            if (node == null || nodes.Contains(node)) return;
            if (!treeList.OptionsSelection.MultiSelect) nodes.Clear();
            nodes.Add(node);
            treeList.RaiseSelectionChanged();
        }

        public void Add(IEnumerable<TreeListNode> range)
        {
            foreach (TreeListNode node in range) if (node != null && !nodes.Contains(node)) nodes.Add(node);
            treeList.RaiseSelectionChanged();
        }

        public void Remove(TreeListNode node) { if (nodes.Remove(node)) treeList.RaiseSelectionChanged(); }
        public void Clear() { if (nodes.Count == 0) return; nodes.Clear(); treeList.RaiseSelectionChanged(); }

        public void Set(IEnumerable<TreeListNode> range)
        {
            nodes.Clear();
            foreach (TreeListNode node in range) if (node != null && !nodes.Contains(node)) nodes.Add(node);
            treeList.RaiseSelectionChanged();
        }

        public void Set(TreeListNode node) { Set(new[] { node }); }

        /// <summary>Selects the shown nodes from one to the other.</summary>
        public void SelectRange(TreeListNode from, TreeListNode to)
        {
            int a = treeList.GetVisibleIndexByNode(from), b = treeList.GetVisibleIndexByNode(to);
            if (a < 0 || b < 0) return;
            var range = new List<TreeListNode>();
            for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++) range.Add(treeList.GetNodeByVisibleIndex(i));
            Set(range);
        }

        internal void SetSilently(TreeListNode node) { nodes.Clear(); if (node != null) nodes.Add(node); }
        internal void RemoveSilently(TreeListNode node) { nodes.Remove(node); }
        internal void ClearSilently() { nodes.Clear(); }

        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }

    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }
        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; ExceptionMode = ExceptionMode.DisplayError; }
        public string ErrorText { get; set; }
        public object Value { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}
