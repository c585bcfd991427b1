using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Serializing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel.Design.Serialization;
using RaldaZa.UIControl.CustomDesigner;
using DevExpress.XtraTreeList.ViewInfo;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace RaldaZa.UIControl
{
	/// <summary>
	/// TreeList enchance control
    /// </summary>
    [ToolboxItem(true)]
    [Description("晨曦树表控件.")]
    [Docking(DockingBehavior.Ask)]
    [Designer(typeof(cxTreeListDesigner), typeof(IDesigner))]
    [ToolboxTabName("晨曦控件")]
    public partial class cxTreeList : TreeList
    {
        #region 设计属性

        /// <summary>
        /// 固定字段标题1
        /// </summary>
        public string FixedColCaption { get; set; }
        
        /// <summary>
        /// 锁定自动按组条件控制列显示
        /// </summary>
        [Description("锁定自动按组条件控制列显示")]
        public bool KeepAutoControlColumnVisible { get; set; }

        /// <summary> 完全展开: the nodes show expanded when loaded </summary>
        public bool CompleteExpand { get; set; }

        /// <summary> Rows may be dragged to another place </summary>
        public bool EnableDragDrop { get; set; }

        /// <summary> A dragged fee row moves (not copies) </summary>
        public bool IsMoveDragFy { get; set; }

        /// <summary> Expanding a node collapses the others of its level </summary>
        public bool SingleBranch { get; set; }

        /// <summary> The root shows as a tree root line </summary>
        public bool TreeViewRoot { get; set; }

        /// <summary> 自定义 rows: the nodes the user added (not from the list) </summary>
        public System.Collections.Generic.List<TreeListNode> CustomNodes { get; } = new System.Collections.Generic.List<TreeListNode>();
        
        /// <summary>
        /// 叶子节点类型
        /// </summary>
        [Browsable(false)]
        public Type LeafType { get; set; }

        /// <summary>
        /// 设置节点值
        /// </summary>
        [Browsable(false)]
        public EventHandler<SetNodeValueEventArgs> OnSetNodeValue { get; set; }

        /// <summary>
        /// The least height of a row: a lower row height is raised to it.
        /// </summary>
        public int NodeMinHeight
        {
            get { return _nodeMinHeight; }
            set { _nodeMinHeight = value; if (RowHeight < value) RowHeight = value; }
        }

        private int _nodeMinHeight;

        /// <summary>
        /// The tool strip that works on this tree (null: none).
        /// </summary>
        public ToolStrip Toolbar { get; set; }

        /// <summary>
        /// Whether the tree asks to be drawn through DirectX; it is drawn through GDI+ either way.
        /// </summary>
        public bool UseDirectX { get; set; }
        
        /// <summary>
        /// 允许列移动
        /// </summary>
        public bool AllowColumnsMove = false;
        
        /// <summary>
        /// 允许列调整大小
        /// </summary>
        public bool AllowColumnsResize = false;

        /// <summary>
        /// 允许客户自动绘制指示符标题
        /// </summary>
        public bool AllowCustomDrawIndicatorText 
		{ 
			// The indicator caption is drawn by custom code unless this is set to false, because
			// the default is true.
			get { return allowCustomDrawIndicatorText; } 
			set { allowCustomDrawIndicatorText = value; } 
		}
        
        private bool allowCustomDrawIndicatorText = true;

        /// <summary>
        /// 获取数值显示精度
        /// </summary>
        public Func<TreeListNode, string, int> OnGetDisplayPrecision;

        /// <summary>
        /// 该属性只能在代码中设置
        /// </summary>
        [Browsable(false)]
        public cxVirtualColorDictionary CustomColorDictionary
        {
            // A dictionary is created at construction, so the getter never returns null unless a
            // caller assigns null here.
            get { return customColorDictionary; }
            set { customColorDictionary = value; }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private cxVirtualColorDictionary customColorDictionary = new cxVirtualColorDictionary();
        
        /// <summary>
        /// 自定义查找面板
        /// </summary>
        private FindForm findForm = null;

        /// <summary>
        /// 自定义列按钮鼠标样式
        /// </summary>
        public bool CustomCursorOfColumnButton
        {
            get { return customCursorOfColumnButton; }
            set { customCursorOfColumnButton = value; }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool customCursorOfColumnButton = false;
        
        /// <summary>
        /// -1 means no index has been recorded yet, since valid row indices start at 0.
        /// </summary>
        private int currentIndex = -1;

        /// <summary>
        /// 自定义绘制序号与标志图标
        /// </summary>
        public bool CustomNodeIndicator
        {
            get { return customNodeIndicator; }
            set { customNodeIndicator = value; }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool customNodeIndicator = false;
        
        private System.Type cachedType = null;

        /// <summary>
        /// 自定获取节点标志显示标题
        /// </summary>
        [Browsable(false)]
        public Func<TreeListNode, string> OnGetIndicatorDrawedString;
        
        /// <summary>
        /// 自定获取节点标志颜色
        /// </summary>
        [Browsable(false)]
        public Func<TreeListNode, Color> OnGetIndicatorDrawedColor;
        
        /// <summary>
        /// Starts false, so this state is off until code turns it on.
        /// </summary>
        private bool internalFlag = false;

        /// <summary>
        /// 按修改过的样式修正节点单元格线条
        /// </summary>
        [Browsable(true)]
        [Description("修正节点单元格下方没有线条问题")]
        public bool FixedNodeCellLine
        {
            get { return fixedNodeCellLine; }
            set { fixedNodeCellLine = value; }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool fixedNodeCellLine;
        #endregion

        #region 列附加属性
        /// <summary>
        /// 自定义表头信息
        /// </summary>
        [NonSerialized]
        [Browsable(false)]
        public Dictionary<TreeListBand, Dictionary<string, object>> CustomTreeListBandExtAtt;
        
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    private Action<object, TreeListNode, TreeListNode> nodeChangedAction;
        
	    /// <summary>
	    /// 返回列单元格选项值
	    /// </summary>
	    public event EventHandler<QueryCellOptionsValueEventArgs> OnQueryCellOptionsValue;
        
	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<QueryCellOptionsValueEventArgs> queryCellOptionsValueHandler;
        #endregion

        #region 自定义图标集
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool optionFlagA;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object optionTag;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optionTextA;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optionTextB;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool optionFlagB;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool optionFlagC;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string optionTextC;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool optionFlagD;
        #endregion

        /// <summary>
        /// A public mutable field, so a layout string placed here is not checked or copied.
        /// </summary>
        public string XmlLayout;
        #region 事件定义
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler customEventHandler;

        /// <summary>
        /// 获取节点值
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<GetNodeValueEventArgs> getNodeValueHandler;

        /// <summary>
        /// 设置节点值
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<SetNodeValueEventArgs> setNodeValueHandler;
        #endregion

        #region 定时器
        /// <summary>
        /// 定时器
        /// </summary>
        private System.Timers.Timer timer = null;

        #endregion
        /// <summary>
        /// Draws text centred both across and down its rectangle. It is readonly, so one
        /// StringFormat is reused for every paint and is never reassigned.
        /// </summary>
        private readonly System.Drawing.StringFormat centerFormat = new System.Drawing.StringFormat() 
		{ 
			LineAlignment = System.Drawing.StringAlignment.Center, 
			Alignment = System.Drawing.StringAlignment.Center 
		};

        /// <summary>
        /// The index number is drawn by default, while the indicator image stays off until enabled.
        /// </summary>
        private bool drawIndexEnabled = true;

        private bool drawIndicatorEnabled = false;

        #region 自定义绘制索引字符串对齐格式
        /// <summary>
        /// 自定义绘制索引字符串对齐格式
        /// </summary>
        private System.Drawing.StringFormat indexStringFormat = new StringFormat()
        {
            LineAlignment = StringAlignment.Center,
            Alignment = StringAlignment.Center
        };
        #endregion

        #region 绘图对象
        /// <summary>
        /// 绘图对象
        /// </summary>
        private System.Drawing.Graphics graphics = null;
        #endregion

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool stateFlagA;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool stateFlagB;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool stateFlagC;


        #region 构造
        /// <summary>
        /// 构造函数：单元格显示值经 <see cref="GetNodeValue"/> 取得，用户修改的值经 <see cref="SetNodeValue"/> 写回
        /// </summary>
        public cxTreeList()
        {
            base.GetNodeDisplayValue += OnGetNodeDisplayValue;
            base.CellValueChanging += OnCellValueChanging;
            base.CellValueChanged += OnCellValueChanged;
            base.ShowingEditor += OnShowingNodeEditor;
            base.NodeCellStyle += OnNodeCellStyle;
            base.NodesReloaded += (sender, e) =>
            {
                ApplyHiddenColumns();
                ApplyExpandToLevle();
            };
        }
        #endregion

        #region 节点值事件
        /// <summary>
        /// 获取节点值（单元格显示的值）
        /// </summary>
        [Browsable(false)]
        public new GetNodeValueEventHandler GetNodeValue;

        /// <summary>
        /// 设置节点值（用户修改单元格后，将数值写入数据对象）
        /// </summary>
        [Browsable(false)]
        public SetNodeValueEventHandler SetNodeValue;

        /// <summary>
        /// 同 <see cref="GetNodeValue"/>
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler DoGetNodeValue { get { return GetNodeValue; } set { GetNodeValue = value; } }

        /// <summary>
        /// 同 <see cref="GetNodeValue"/>
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler GetNodeValueEvent { get { return GetNodeValue; } set { GetNodeValue = value; } }

        /// <summary>
        /// 同 <see cref="GetNodeValue"/>
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler DoGetNodeValueEvent { get { return GetNodeValue; } set { GetNodeValue = value; } }

        /// <summary>
        /// 同 <see cref="GetNodeValue"/>
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler OnGetNodeValue { get { return GetNodeValue; } set { GetNodeValue = value; } }

        /// <summary>
        /// 同 <see cref="SetNodeValue"/>
        /// </summary>
        [Browsable(false)]
        public SetNodeValueEventHandler DoSetNodeValue { get { return SetNodeValue; } set { SetNodeValue = value; } }

        /// <summary>
        /// 同 <see cref="SetNodeValue"/>
        /// </summary>
        [Browsable(false)]
        public SetNodeValueEventHandler SetNodeValueEvent { get { return SetNodeValue; } set { SetNodeValue = value; } }

        /// <summary>
        /// 同 <see cref="SetNodeValue"/>
        /// </summary>
        [Browsable(false)]
        public SetNodeValueEventHandler DoSetNodeValueEvent { get { return SetNodeValue; } set { SetNodeValue = value; } }

        /// <summary>
        /// 设置子节点值（用户修改单元格后，该值依次写入节点的每个下级节点）
        /// </summary>
        [Browsable(false)]
        public SetNodeValueEventHandler SetChildNodeValue;

        /// <summary>
        /// 单元格能否编辑（Value 为 false 时不打开编辑器、不能勾选）
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler GetIsReadOnly;

        /// <summary>
        /// 勾选框是否显示（勾选列的 Value 为 false 时单元格不显示勾选框）
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler GetVisible;

        /// <summary>
        /// 单元格文字颜色（Value 为 Color 时采用）
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler GetCellColor;

        /// <summary>
        /// 单元格背景色（Value 为 Color 时采用）
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler GetCellBackColor;

        /// <summary>
        /// 行背景色（Value 为 Color 时采用，单元格背景色优先）
        /// </summary>
        [Browsable(false)]
        public GetNodeValueEventHandler GetBackgroundColor;

        private static object AskNode(GetNodeValueEventHandler handler, object sender, TreeListNode node, TreeListColumn column, object defaultValue)
        {
            if (handler == null || node == null)
                return defaultValue;
            var args = new GetNodeValueEventArgs(node, column) { Value = defaultValue, DefaultValue = defaultValue };
            handler(sender, args);
            return args.Value;
        }

        private void OnShowingNodeEditor(object sender, CancelEventArgs e)
        {
            if (false.Equals(AskNode(GetIsReadOnly, this, FocusedNode, FocusedColumn, true)))
                e.Cancel = true;
        }

        private void OnNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            object back = AskNode(GetCellBackColor, this, e.Node, e.Column, null) ?? AskNode(GetBackgroundColor, this, e.Node, e.Column, null);
            if (back is Color)
                e.Appearance.BackColor = (Color)back;
            object fore = AskNode(GetCellColor, this, e.Node, e.Column, null);
            if (fore is Color)
                e.Appearance.ForeColor = (Color)fore;
        }

        /// <summary>
        /// 添加一个根节点（无数据）
        /// </summary>
        public TreeListNode AppendNode()
        {
            return AppendNode(null, (TreeListNode)null);
        }

        private void OnGetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            object value = e.Value;
            // A node bound to a business object shows the object's property named like the column.
            if (value == null && e.Node.Tag != null && e.Column != null)
                value = GetBusObjValue(e.Node.Tag, e.Column.FieldName);
            if (GetNodeValue != null)
            {
                var args = new GetNodeValueEventArgs(e.Node, e.Column) { Value = value, DefaultValue = value, AttachValue = DataSource };
                CurrentTempleteRow = e.Node;
                GetNodeValue(this, args);
                value = args.Value;
                // A handler that handed back the node's record shows the record's field of the column.
                if (value != null && ReferenceEquals(value, args.AttachValue) && !ReferenceEquals(value, DataSource))
                    value = GetBusObjValue(value, e.Column.FieldName);
            }
            if (e.Column != null && e.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit
                && false.Equals(AskNode(GetVisible, this, e.Node, e.Column, true)))
                value = null;
            e.Value = value;
        }

        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Without a handler the value goes to the bound business object's property.
            if (e.ChangedByUser && SetNodeValue == null && OnSetNodeValue == null)
                SetBusObjValue(e.Node.Tag, e.Column.FieldName, e.Value);
            // A value the handler put in the cell itself stays over the typed one.
            var own = handlerCellValue;
            handlerCellValue = null;
            if (e.ChangedByUser && own != null && own.Item1 == e.Node && own.Item2 == e.Column)
                e.Node.SetValue(e.Column, own.Item3);
            // A value typed into a page of a project window changed the project, which is calculated (a step the
            // handler recorded for it was calculated already).
            RaldaZa.QD2013.DocumentWorkspace window = OwnerWorkspace();
            bool stepRecorded = handlerRecordedStep;
            handlerRecordedStep = false;
            if (e.ChangedByUser && window != null && !stepRecorded)
                window.SetDocumentModified();
        }

        /// <summary>
        /// The project window the tree stands in; null outside one.
        /// </summary>
        private RaldaZa.QD2013.DocumentWorkspace OwnerWorkspace()
        {
            Control window = Parent;
            while (window != null && !(window is RaldaZa.QD2013.DocumentWorkspace))
                window = window.Parent;
            return (RaldaZa.QD2013.DocumentWorkspace)window;
        }

        /// <summary>
        /// The last step of the project window's history; null without one.
        /// </summary>
        private object LastStep()
        {
            RaldaZa.QD2013.DocumentWorkspace window = OwnerWorkspace();
            return window == null ? null : window.History.UndoStack.LastOrDefault();
        }

        private Tuple<TreeListNode, TreeListColumn, object> handlerCellValue;

        // Whether the handler of the value being typed recorded a step of the history.
        private bool handlerRecordedStep;

        // The handler gets the user's value before the cell is written, the record still holding the old one.
        private void OnCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (!e.ChangedByUser || (SetNodeValue == null && OnSetNodeValue == null))
                return;
            var args = new SetNodeValueEventArgs(e.Node, e.Column) { Value = e.Value };
            object before = e.Node.GetValue(e.Column);
            object stepBefore = LastStep();
            if (SetNodeValue != null)
                SetNodeValue(this, args);
            if (OnSetNodeValue != null)
                OnSetNodeValue(this, args);
            handlerRecordedStep = LastStep() != stepBefore;
            object after = e.Node.GetValue(e.Column);
            handlerCellValue = Equals(before, after) || Equals(after, e.Value) ? null : Tuple.Create(e.Node, e.Column, after);
            if (SetChildNodeValue != null)
                SetChildValues(e.Node, e.Column, e.Value);
        }

        private void SetChildValues(TreeListNode node, TreeListColumn column, object value)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                SetChildNodeValue(this, new SetNodeValueEventArgs(child, column) { Value = value });
                SetChildValues(child, column, value);
            }
        }

        private static PropertyDescriptor FindBusObjProperty(object busObj, string fieldName)
        {
            if (busObj == null || string.IsNullOrEmpty(fieldName))
                return null;
            return TypeDescriptor.GetProperties(busObj).Find(fieldName, true);
        }

        private static object GetBusObjValue(object busObj, string fieldName)
        {
            PropertyDescriptor property = FindBusObjProperty(busObj, fieldName);
            return property == null ? null : property.GetValue(busObj);
        }

        private static void SetBusObjValue(object busObj, string fieldName, object value)
        {
            PropertyDescriptor property = FindBusObjProperty(busObj, fieldName);
            if (property == null || property.IsReadOnly)
                return;
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value == null || value is DBNull || (value is string && (string)value == string.Empty && type != typeof(string)))
                property.SetValue(busObj, null);
            else
                property.SetValue(busObj, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
        }
        #endregion

        #region 列
        /// <summary>
        /// 不显示的列（按字段名）
        /// </summary>
        [Browsable(false)]
        public List<string> HiddenColumns { get { return hiddenColumns; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> hiddenColumns = new List<string>();

        /// <summary>
        /// 隐藏 <see cref="HiddenColumns"/> 中列出的列
        /// </summary>
        private void ApplyHiddenColumns()
        {
            foreach (TreeListColumn column in Columns)
                if (hiddenColumns.Contains(column.FieldName))
                    column.Visible = false;
        }

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="caption">标题</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="width">宽度</param>
        /// <param name="hidden">是否隐藏</param>
        /// <param name="allowEdit">是否可编辑</param>
        public TreeListColumn AddColumn(string caption, string fieldName, int width, bool hidden, bool allowEdit = false)
        {
            TreeListColumn column = Columns.AddField(fieldName);
            column.Caption = caption;
            column.Width = width;
            column.OptionsColumn.AllowEdit = allowEdit;
            column.Visible = !hidden && !hiddenColumns.Contains(fieldName);
            return column;
        }

        /// <summary>
        /// 默认是否可编辑
        /// </summary>
        public bool EditableByDefault
        {
            get { return OptionsBehavior.Editable; }
            set { OptionsBehavior.Editable = value; }
        }
        #endregion

        #region 业务对象绑定
        /// <summary>
        /// 绑定的业务对象集合，设置后按其重建节点
        /// </summary>
        [Browsable(false)]
        public IList Items
        {
            get { return items; }
            set
            {
                items = value;
                Bind();
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList items;

        /// <summary>
        /// 按 <see cref="Items"/> 重建节点：每个业务对象一个根节点
        /// </summary>
        public void Bind()
        {
            BeginUnboundLoad();
            try
            {
                ClearNodes();
                if (items != null)
                    foreach (object busObj in items)
                        AddNode(busObj, null);
            }
            finally
            {
                EndUnboundLoad();
            }
            ApplyHiddenColumns();
        }

        /// <summary>
        /// 添加绑定业务对象的节点
        /// </summary>
        /// <param name="busObj">业务对象，存于节点的 Tag</param>
        /// <param name="parentNode">父节点，空为根节点</param>
        public TreeListNode AddNode(object busObj, TreeListNode parentNode)
        {
            TreeListNode node = AppendNode(null, parentNode);
            node.Tag = busObj;
            // A setting tree's row-setting column holds the row itself (CxTreeListColumnConst).
            if (Columns[CxTreeListColumnConst.CostItemType] != null)
                node.SetValue(CxTreeListColumnConst.CostItemType, busObj);
            return node;
        }

        /// <summary>
        /// 清除所有节点与绑定的业务对象
        /// </summary>
        public void ClearAll()
        {
            items = null;
            ClearSelection();
            ClearNodes();
        }

        /// <summary>
        /// 返回所有节点（按树的顺序）
        /// </summary>
        /// <param name="visibleOnly">只返回显示的节点（展开的父节点下的节点）</param>
        public List<TreeListNode> AllNodes(bool visibleOnly = false)
        {
            if (visibleOnly)
                return Enumerable.Range(0, VisibleNodesCount).Select(GetNodeByVisibleIndex).ToList();
            return GetNodeList();
        }

        /// <summary>
        /// 按 Tag 查找节点（绑定数据源的节点按其数据记录）
        /// </summary>
        public TreeListNode FindNodeByTag(object tag)
        {
            if (tag == null)
                return null;
            return FindNode(node => Equals(node.Tag ?? node.DataRecord, tag));
        }

        /// <summary>
        /// 查找元素所在的节点：节点的 Tag 是该元素，或节点的键值等于它
        /// </summary>
        public TreeListNode FindNodeByElementID(object elementID)
        {
            if (elementID == null)
                return null;
            TreeListNode found = FindNodeByTag(elementID);
            if (found == null && !string.IsNullOrEmpty(KeyFieldName))
                found = FindNode(node => Equals(node.GetValue(KeyFieldName), elementID));
            return found;
        }

        /// <summary>
        /// 勾选或取消勾选业务对象所在的节点
        /// </summary>
        public void SetCheck(object busObj, bool check)
        {
            TreeListNode node = FindNodeByTag(busObj);
            if (node != null)
                node.Checked = check;
        }

        /// <summary>
        /// 勾选的节点
        /// </summary>
        [Browsable(false)]
        public List<TreeListNode> CheckedNodes
        {
            get { return GetNodeList().Where(node => node.Checked).ToList(); }
        }

        /// <summary>
        /// 选中节点绑定的指定类型业务对象；没有选中节点时取焦点节点
        /// </summary>
        public List<T> GetSelectedBusObjs<T>() where T : class
        {
            IEnumerable<TreeListNode> nodes = Selection.Count > 0 ? Selection.ToArray() : FocusedNode != null ? new[] { FocusedNode } : new TreeListNode[0];
            return nodes.Select(node => (node.Tag ?? node.DataRecord) as T).Where(busObj => busObj != null).ToList();
        }

        /// <summary>
        /// 选中节点中在列 column 有值的业务对象（column 为 null 时同上）
        /// </summary>
        public List<T> GetSelectedBusObjs<T>(TreeListColumn column) where T : class
        {
            IEnumerable<TreeListNode> nodes = Selection.Count > 0 ? Selection.ToArray() : FocusedNode != null ? new[] { FocusedNode } : new TreeListNode[0];
            return nodes.Where(node => column == null || node.GetValue(column) != null)
                .Select(node => (node.Tag ?? node.DataRecord) as T).Where(busObj => busObj != null).ToList();
        }

        /// <summary>
        /// 重绘业务对象所在的节点
        /// </summary>
        public void refreshNode(object busObj)
        {
            TreeListNode node = FindNodeByTag(busObj);
            if (node != null)
                InvalidateNode(node);
        }
        #endregion


        #region 勾选与选择
        /// <summary>
        /// 勾选节点绑定的业务对象，集合类型与 <see cref="Items"/>（或 bindingSource 所绑定的列表）相同（未绑定集合时为对象列表）
        /// </summary>
        [Browsable(false)]
        public IList CheckedListItems
        {
            get
            {
                IList source = items ?? (dataBindingSource == null ? null : dataBindingSource.DataSource as IList);
                IList result = source != null && source.GetType().GetConstructor(Type.EmptyTypes) != null
                    ? (IList)Activator.CreateInstance(source.GetType())
                    : new List<object>();
                foreach (TreeListNode node in CheckedNodes)
                    if ((node.Tag ?? node.DataRecord) != null)
                        result.Add(node.Tag ?? node.DataRecord);
                return result;
            }
        }

        /// <summary>
        /// 勾选或取消勾选节点
        /// </summary>
        public void SetNodeChecked(TreeListNode node, bool check)
        {
            node.Checked = check;
        }

        /// <summary>
        /// 设置节点为不确定的勾选状态；取消时不确定的节点变为未勾选
        /// </summary>
        public void SetNodeIndeterminate(TreeListNode node, bool indeterminate)
        {
            if (indeterminate)
                node.CheckState = CheckState.Indeterminate;
            else if (node.CheckState == CheckState.Indeterminate)
                node.CheckState = CheckState.Unchecked;
        }

        /// <summary>
        /// 取消所有节点的勾选
        /// </summary>
        public void ClearAllCheck()
        {
            UncheckAll();
        }

        /// <summary>
        /// 同 <see cref="ClearAllCheck"/>
        /// </summary>
        public void UnCheckAll()
        {
            ClearAllCheck();
        }

        /// <summary>
        /// 勾选节点及其全部下级，空为全部节点
        /// </summary>
        public void CheckedAll(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes ?? Nodes)
            {
                node.Checked = true;
                CheckedAll(node.Nodes);
            }
        }

        /// <summary>
        /// 取消指定节点集合及其下级节点的勾选
        /// </summary>
        public void UnCheckedAll(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                node.Checked = false;
                UnCheckedAll(node.Nodes);
            }
        }

        /// <summary>
        /// 取消所有节点的选择
        /// </summary>
        public void UnselectAll()
        {
            ClearSelection();
        }
        #endregion

        #region 节点与取值
        /// <summary>
        /// 同 <see cref="AllNodes"/>
        /// </summary>
        public List<TreeListNode> GetAllNodeList()
        {
            return AllNodes();
        }

        /// <summary>
        /// 同 <see cref="AllNodes"/>
        /// </summary>
        public List<TreeListNode> GetAllNodes()
        {
            return AllNodes();
        }

        /// <summary>
        /// 按键值（比较文字）查找节点
        /// </summary>
        public TreeListNode FindNodeByKeyValue(object keyValue)
        {
            string key = Convert.ToString(keyValue);
            return FindNode(node => Convert.ToString(node.GetValue(KeyFieldName)) == key);
        }

        /// <summary>
        /// 单元格显示的值
        /// </summary>
        public object GetValue(TreeListColumn column, TreeListNode node)
        {
            return base.GetNodeValue(node, column);
        }

        /// <summary>
        /// 节点绑定的业务对象（节点的 Tag，否则数据行）
        /// </summary>
        public object GetDataItem(TreeListNode node)
        {
            return node == null ? null : node.Tag ?? node.DataRecord;
        }

        /// <summary>
        /// 焦点节点绑定的业务对象
        /// </summary>
        public object GetFocusedRow()
        {
            return GetDataItem(FocusedNode);
        }

        /// <summary>
        /// 焦点列
        /// </summary>
        public TreeListColumn GetFocusedColumn()
        {
            return FocusedColumn;
        }

        /// <summary>
        /// 业务对象所在节点的显示序号（-1 为不显示）
        /// </summary>
        public int GetVisibleIndex(object busObj)
        {
            return GetVisibleIndexByNode(FindNodeByTag(busObj));
        }

        /// <summary>
        /// 重绘指定编号的节点
        /// </summary>
        public void InvalidateRow(int nodeId)
        {
            TreeListNode node = FindNodeByID(nodeId);
            if (node != null)
                InvalidateNode(node);
        }

        /// <summary>
        /// 显示在最上面的节点
        /// </summary>
        [Browsable(false)]
        public TreeListNode FirstVisibleNode
        {
            get { return TopVisibleNode; }
            set { TopVisibleNode = value; }
        }
        #endregion

        #region 视图与数据源
        /// <summary>
        /// 树表本身（调用方按树表取选项、外观等）
        /// </summary>
        [Browsable(false)]
        public TreeList TreeList { get { return this; } }

        /// <summary>
        /// 滚动刷新所用的控件（树表本身）
        /// </summary>
        [Browsable(false)]
        public Control ScrollableControl { get { return this; } }

        /// <summary>
        /// 数据绑定源：首次取用时成为树表的数据源，此后设置其 DataSource 即重建节点
        /// </summary>
        [Browsable(false)]
        public BindingSource bindingSource
        {
            get
            {
                if (dataBindingSource == null)
                {
                    dataBindingSource = new BindingSource();
                    DataSource = dataBindingSource;
                }
                return dataBindingSource;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BindingSource dataBindingSource;

        /// <summary>
        /// 设置数据源（列表或查询结果），按其重建节点
        /// </summary>
        public void SetDataSource(object dataSource)
        {
            DataSource = dataSource;
        }

        /// <summary>
        /// 正在取值（<see cref="GetNodeValue"/>）的模板行节点
        /// </summary>
        [Browsable(false)]
        public TreeListNode CurrentTempleteRow { get; private set; }

        /// <summary>
        /// 本树表中的焦点节点：传入的节点不属于本树表时为空
        /// </summary>
        public TreeListNode GetFocusedNode(TreeListNode focusedNode)
        {
            return focusedNode != null && focusedNode.TreeList == this ? focusedNode : null;
        }

        /// <summary>
        /// 选中节点绑定的业务对象
        /// </summary>
        public IEnumerable<object> GetNodes()
        {
            return Selection.Cast<TreeListNode>().Select(GetDataItem).Where(busObj => busObj != null).ToList();
        }
        #endregion

        #region 选项
        /// <summary>
        /// 树线颜色
        /// </summary>
        public Color TreeLineColor
        {
            get { return Appearance.TreeLine.ForeColor; }
            set { Appearance.TreeLine.ForeColor = value; }
        }

        /// <summary>
        /// 整行选择：焦点行整行显示为选中，不单独显示焦点单元格
        /// </summary>
        public bool FullRowSelect
        {
            get { return !OptionsSelection.EnableAppearanceFocusedCell; }
            set { OptionsSelection.EnableAppearanceFocusedCell = !value; }
        }

        /// <summary>
        /// 节点加载后展开到的层级（0 为不自动展开）
        /// </summary>
        public int ExpandToLevle
        {
            get { return expandToLevle; }
            set
            {
                expandToLevle = value;
                ApplyExpandToLevle();
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int expandToLevle;

        private void ApplyExpandToLevle()
        {
            if (expandToLevle > 0 && Nodes.Count > 0)
                ExpandToLevel(expandToLevle);
        }

        /// <summary>
        /// 同 <see cref="EditableByDefault"/>
        /// </summary>
        public bool Editable
        {
            get { return EditableByDefault; }
            set { EditableByDefault = value; }
        }

        /// <summary>
        /// 只读
        /// </summary>
        public bool ReadOnly
        {
            get { return OptionsBehavior.ReadOnly; }
            set { OptionsBehavior.ReadOnly = value; }
        }

        /// <summary>
        /// 显示勾选框
        /// </summary>
        public bool ShowCheckboxes
        {
            get { return OptionsView.ShowCheckBoxes; }
            set { OptionsView.ShowCheckBoxes = value; }
        }
        #endregion

        #region 类静态实例
        /// <summary>
        /// 类的静态实例
        /// </summary>
        private static cxTreeList defaultInstance;
        #endregion

        #region 选中节点与标记
        /// <summary>
        /// 选中的节点，即焦点节点
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeListNode SelectedNode
        {
            get { return FocusedNode; }
            set { FocusedNode = value; }
        }

        /// <summary>
        /// 展开或收起节点；node 为 null 时不做任何事
        /// </summary>
        public void SetExpanded(TreeListNode node, bool expanded)
        {
            if (node != null) node.Expanded = expanded;
        }

        /// <summary>
        /// 按字段名（找不到时按列名）取列
        /// </summary>
        public TreeListColumn GetBandedTreeListNodeColumn(string fieldName)
        {
            return Columns[fieldName];
        }

        /// <summary>
        /// 焦点节点在 key 列的值；没有焦点节点或值不是 T 时得 default(T)
        /// </summary>
        public T GetSelectedValueByKey<T>(object key)
        {
            object value = FocusedNode == null ? null : FocusedNode.GetValue(key);
            return value is T ? (T)value : default(T);
        }

        /// <summary>
        /// 选中的全部节点
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TreeListNode> SelectedNodes
        {
            get { return Selection.ToList(); }
        }

        /// <summary>
        /// 焦点节点绑定的业务对象；不是 T 时得 default(T)。
        /// T 为 KeyValuePair&lt;行, List&lt;子行&gt;&gt; 时得焦点行与其子节点绑定的对象
        /// </summary>
        public T GetFocusedRowValue<T>()
        {
            object value = GetFocusedRow();
            Type type = typeof(T);
            if (!(value is T) && value != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.KeyValuePair<,>)
                && type.GetGenericArguments()[0].IsInstanceOfType(value))
            {
                System.Collections.IList children = (System.Collections.IList)Activator.CreateInstance(type.GetGenericArguments()[1]);
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in FocusedNode.Nodes)
                    children.Add(GetDataRecordByNode(child));
                return (T)Activator.CreateInstance(type, value, children);
            }
            return value is T ? (T)value : default(T);
        }

        /// <summary>
        /// 绑定 row 的节点在 fieldName 列的值；找不到节点或列时得 null
        /// </summary>
        public object GetRowCellValue(object row, string fieldName)
        {
            TreeListNode node = FindNodeByTag(row);
            TreeListColumn column = Columns[fieldName];
            return node == null || column == null ? null : GetValue(column, node);
        }

        /// <summary>
        /// 树表本身
        /// </summary>
        public cxTreeList GetTreeList()
        {
            return this;
        }

        /// <summary>
        /// 树视图，即树表本身
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public cxTreeList TreeView
        {
            get { return this; }
        }

        /// <summary>
        /// 调用方挂在树表上的业务对象
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object CxTreeListTag { get; set; }

        public void SetTreeListTag(object tag)
        {
            CxTreeListTag = tag;
        }

        /// <summary>
        /// 对每个节点（按树的顺序）执行 action
        /// </summary>
        public void NodesIteratorCspsCxjc(Action<TreeListNode> action)
        {
            AllNodes().ForEach(action);
        }

        /// <summary>
        /// 查找 IDENT 值等于 ident 的节点，没有时为空
        /// </summary>
        public TreeListNode FindNodeByIdent(long ident)
        {
            return FindNode(node => Equals(node.GetValue("IDENT"), ident));
        }

        /// <summary>
        /// 更新选定内容：select 为真时选定焦点节点，否则清空选定
        /// </summary>
        public void SetSelectNodes(bool select)
        {
            Selection.Clear();
            if (select && FocusedNode != null)
                Selection.Add(FocusedNode);
        }

        /// <summary>
        /// 定位到 IDENT 为 lastIdent 的节点（书签）；找不到时焦点不动
        /// </summary>
        public void UpdateBookmarks(long lastIdent)
        {
            TreeListNode node = lastIdent > 0L ? FindNodeByIdent(lastIdent) : null;
            if (node != null)
                FocusedNode = node;
        }

        /// <summary>
        /// 最上层的第一个节点，树为空时为空
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeListNode RootNode
        {
            get { return Nodes.FirstNode; }
        }

        /// <summary>
        /// 节点的 Tag 为 T 时为它，否则（或节点为空）为空
        /// </summary>
        public T GetTagByNode<T>(TreeListNode node) where T : class
        {
            return node == null ? null : node.Tag as T;
        }

        /// <summary>
        /// 把 node 在上级 parentNode 的下级中移动一位：moveUp 为 1 时上移，否则下移；index 为它现在的位置
        /// </summary>
        public void MoveNode(TreeListNode node, TreeListNode parentNode, int moveUp, int index)
        {
            int newIndex = moveUp == 1 ? index - 1 : index + 1;
            if (node == null || parentNode == null || node.ParentNode != parentNode || newIndex < 0 || newIndex >= parentNode.Nodes.Count)
                return;
            this.SetNodeIndex(node, newIndex);
        }

        /// <summary>
        /// 树表的视图，即树表本身（排序、根值、过滤、列）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public cxTreeList View
        {
            get { return this; }
        }

        /// <summary>
        /// 清除所有列的排序
        /// </summary>
        public void ClearSort()
        {
            foreach (TreeListColumn column in Columns)
                column.SortOrder = System.Windows.Forms.SortOrder.None;
        }

        /// <summary>
        /// 视图的过滤条件文本，空表示不过滤
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FilterString { get; set; }
        #endregion

        /// <summary>
        /// 开始一次树的操作：操作期间树不重绘，释放时恢复(见 OperationLocker)
        /// </summary>
        public OperationLocker CreateOperationLocker()
        {
            return new OperationLocker(this);
        }

        /// <summary>
        /// The unified row height text the layout designer (LayoutDesignerForm) last set for this tree.
        /// </summary>
        public string OptionsHeader { get; set; }

        /// <summary>
        /// 添加文本列: a read-only column of the field, captioned with its name.
        /// </summary>
        public TreeListColumn AddTextColumn(string fieldName)
        {
            return AddColumn(fieldName, fieldName, 100, false);
        }

        /// <summary>
        /// 添加编辑列: an editable check-box column of the field, captioned with its name.
        /// </summary>
        public TreeListColumn AddEditColumn(string fieldName)
        {
            TreeListColumn column = AddColumn(fieldName, fieldName, 50, false, true);
            column.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            return column;
        }

        /// <summary>
        /// Shows the bands (column groups) of the tree.
        /// </summary>
        public bool BandsEnabled
        {
            get { return OptionsView.ShowBandsMode; }
            set { OptionsView.ShowBandsMode = value; }
        }

        /// <summary>
        /// The column that shows the tree's nodes (the first one shown); null without columns.
        /// </summary>
        public TreeListColumn NodesColumn
        {
            get
            {
                TreeListColumn first = null;
                foreach (TreeListColumn column in Columns)
                    if (column.VisibleIndex >= 0 && (first == null || column.VisibleIndex < first.VisibleIndex))
                        first = column;
                return first;
            }
        }

        #region 取费设置页所用
        /// <summary>
        /// 示出该元素（Tag）的节点；没有时为空
        /// </summary>
        public TreeListNode GetNodeByElement(object element)
        {
            if (element == null)
                return null;
            return FindNodeByTag(Nodes, element);
        }

        private static TreeListNode FindNodeByTag(TreeListNodes nodes, object element)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Tag == element)
                    return node;
                TreeListNode found = FindNodeByTag(node.Nodes, element);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// 清去节点的子节点
        /// </summary>
        public void ClearNodes(TreeListNode node)
        {
            if (node == null)
                return;
            foreach (TreeListNode child in node.Nodes.ToList())
                DeleteNode(child);
        }

        /// <summary>
        /// 在 target 处插入节点：insert 得到 target 所示的元素、target 的父节点与位置——target 的位置，
        /// target 在焦点节点之前时少一（焦点节点移去后的位置之前一位）——再加 offset
        /// </summary>
        public TreeListNode InsertNode<T>(Func<T, TreeListNode, int, TreeListNode> insert, TreeListNode target, int offset) where T : class
        {
            if (target == null)
                return null;
            int index = GetNodeIndex(target);
            TreeListNode focused = FocusedNode;
            if (focused != null && focused.ParentNode == target.ParentNode && index < GetNodeIndex(focused))
                index--;
            return insert(target.Tag as T, target.ParentNode, index + offset);
        }

        /// <summary>
        /// 选中节点并使之成为焦点
        /// </summary>
        public void quickSelectNode(TreeListNode node)
        {
            if (node == null)
                return;
            Selection.Clear();
            SelectNode(node);
            FocusedNode = node;
        }

        /// <summary>
        /// 当前节点的编辑记入（关闭编辑器后重示）
        /// </summary>
        public void UpdateCurrentNode(bool refresh)
        {
            if (refresh)
                Invalidate();
        }

        /// <summary>
        /// 结束一切编辑
        /// </summary>
        public void CloseEditAllAction()
        {
            CloseEditor();
        }

        /// <summary>
        /// 选中的节点（没有选中时为焦点节点），作可记附加信息的节点
        /// </summary>
        public IEnumerable<cxTreeListNode> GetMultipleSelectedNodeGroup()
        {
            var nodes = Selection.Count > 0 ? Selection.ToList() : (FocusedNode == null ? new List<TreeListNode>() : new List<TreeListNode> { FocusedNode });
            return nodes.Select(n => new cxTreeListNode(n)).ToList();
        }

        /// <summary>
        /// 对节点（及同时选中的其他节点）逐一执行
        /// </summary>
        public void OperNode(TreeListNode node, Action<TreeListNode> action)
        {
            var nodes = Selection.Count > 1 ? Selection.ToList() : new List<TreeListNode> { node };
            foreach (TreeListNode each in nodes)
                if (each != null)
                    action(each);
        }

        /// <summary>
        /// 重示各节点的值
        /// </summary>
        public void RefreshData()
        {
            Invalidate();
        }

        /// <summary>
        /// 树的根（全部展开等）
        /// </summary>
        public cxTreeListRoot Root
        {
            get { return new cxTreeListRoot(this); }
        }
        #endregion

        /// <summary>
        /// 焦点节点
        /// </summary>
        public TreeListNode focusedNode
        {
            get { return FocusedNode; }
        }

        /// <summary>
        /// 在 parentNode 下取一个新行（追加的空节点）
        /// </summary>
        public TreeListNode NewRowGet(TreeListNode parentNode)
        {
            return AppendNode(null, parentNode);
        }

        /// <summary>
        /// 树的操作对象：一次操作所针对的节点（选中的节点）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeListOperator Operator
        {
            get { return _operator ?? (_operator = new TreeListOperator(this)); }
        }

        private TreeListOperator _operator;

        /// <summary>
        /// 套定额: runs a change on the tree with the tree's drawing held until it is done.
        /// </summary>
        public void cxTreeList1熙1熙一起变动Use(Action<cxTreeList> change)
        {
            BeginUpdate();
            try
            {
                change(this);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Puts the pricing columns' values back after a pricing run: the tree is drawn again.
        /// </summary>
        public void SetJjCb()
        {
            Refresh();
        }

        /// <summary>
        /// Tells the tree that the rows' quantity flags changed: it is drawn again.
        /// </summary>
        public void NotifyIBGclBool()
        {
            Invalidate();
        }

        /// <summary>
        /// How many rows the tree holds, and the row at a position (in the tree's order).
        /// </summary>
        public int Count
        {
            get { return GetAllNodes().Count; }
        }

        public TreeListNode this[int index]
        {
            get { return GetAllNodes()[index]; }
        }

        /// <summary>
        /// Takes a row (and its rows) out of the tree.
        /// </summary>
        public void Delete(TreeListNode node)
        {
            if (node != null)
                DeleteNode(node);
        }

        /// <summary>
        /// Takes the row at that position out when it is one of the last added rows (added: how many).
        /// </summary>
        public void Delete(TreeListNode node, int index, int added)
        {
            if (added > 0 && index >= Count - added)
                Delete(node);
        }

        /// <summary>
        /// 概算汇总信息：the estimate summary the tree shows (set by the estimate summary window).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RaldaZa.QD2013.Model.DalrenorGsHzInfo dalrenorGsHzInfo;

        /// <summary>
        /// Makes the tree ready for the rows AddRootNode gives it: no rows, cells editable unless
        /// the tree is read-only.
        /// </summary>
        public void Init()
        {
            ClearAll();
            OptionsBehavior.Editable = !ReadOnly;
        }

        /// <summary>
        /// Shows the rows given (each a root node) and keeps them as <see cref="Items"/>.
        /// </summary>
        public void AddRootNode(IList rows)
        {
            Items = rows;
        }

        /// <summary>
        /// Fits the tree to the owner it is shown in: the owner's font, the columns as wide as the
        /// tree.
        /// </summary>
        public void WrapZf(Control owner)
        {
            Font = owner.Font;
            OptionsView.AutoWidth = true;
        }

        /// <summary>
        /// The row the settings are read from: the focused one, else the first.
        /// </summary>
        public TreeListNode GetFreeTreeNode()
        {
            if (FocusedNode != null)
                return FocusedNode;
            List<TreeListNode> nodes = GetAllNodes();
            return nodes.Count == 0 ? null : nodes[0];
        }

        /// <summary>
        /// Focuses the first row whose value in the key column reads as value.
        /// </summary>
        public void SetValueByKey(string key, string value)
        {
            TreeListNode node = GetAllNodes().FirstOrDefault(x => Convert.ToString(x.GetValue(key)) == value);
            if (node != null)
                FocusedNode = node;
        }

        /// <summary>
        /// The values of the selected rows in the key column that are T.
        /// </summary>
        public List<T> GetAllSelectedNodes<T>(object key)
        {
            return SelectedNodes.Select(x => x.GetValue(key)).OfType<T>().ToList();
        }

        /// <summary>
        /// 全部勾选的消耗量行: the ticked rows (at any depth) whose tag is a consumption line (HLItem)
        /// </summary>
        public List<TreeListNode> GetAllHL()
        {
            return AllNodes().Where(node => node.Tag is RaldaZa.QD2013.Model.HLItem && node.Checked).ToList();
        }

        private Func<TreeListNode, bool> _nodeFilter;

        /// <summary>
        /// 行过滤: while set, a row shows only when it passes or a row below it does; null shows every row
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<TreeListNode, bool> nodeFilter
        {
            get { return _nodeFilter; }
            set
            {
                _nodeFilter = value;
                foreach (TreeListNode node in Nodes)
                    ApplyNodeFilter(node);
            }
        }

        private bool ApplyNodeFilter(TreeListNode node)
        {
            bool shown = false;
            foreach (TreeListNode child in node.Nodes)
                shown |= ApplyNodeFilter(child);
            shown |= _nodeFilter == null || _nodeFilter(node);
            node.Visible = shown;
            return shown;
        }

        /// <summary>
        /// 勾选行过滤: keeps the ticked rows (for nodeFilter)
        /// </summary>
        public bool checkStateListFilter(TreeListNode node)
        {
            return node.Checked;
        }

        /// <summary>
        /// The tree's column-layout file, relative to the program's folder (under UserConfig; the
        /// same name under DefaultConfig holds the layout it starts from). Unless set, UserConfig\
        /// and the tree's name with .xml.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ConfigPath
        {
            get { return configPath ?? System.IO.Path.Combine("UserConfig", this.Name + ".xml"); }
            set { configPath = value; }
        }

        private string configPath;

        /// <summary>
        /// Writes a set value where the tree keeps it when no handler does: into the bound business
        /// object's property; an unbound node already holds it in its cell.
        /// </summary>
        public void SaveNodeValue(SetNodeValueEventArgs e)
        {
            if (e == null || e.Node == null || e.Column == null) return;
            SetBusObjValue(e.Node.Tag ?? GetDataRecordByNode(e.Node), e.Column.FieldName, e.Value);
        }
        /// <summary>
        /// 数值单元格的显示格式（如 "#,##0.0000"）：设置时用于树现有的各列
        /// </summary>
        public string DefaultFormat
        {
            get { return _defaultFormat; }
            set
            {
                _defaultFormat = value;
                foreach (TreeListColumn column in this.Columns)
                {
                    column.Format.FormatType = FormatType.Numeric;
                    column.Format.FormatString = value;
                }
            }
        }
        private string _defaultFormat;

        /// <summary>
        /// 在根上加一个节点（nodeData 为各列的值 object[]，或节点显示的记录；null 时为空行）
        /// </summary>
        public TreeListNode AppendNode(object nodeData)
        {
            return base.AppendNode(nodeData, (TreeListNode)null);
        }

        /// <summary>
        /// 把 value 写入第 rowIndex 行（可见行号）第 columnIndex 列的单元格；没有该行或列时不写
        /// </summary>
        public void SetColumnValue(int columnIndex, int rowIndex, object value)
        {
            TreeListNode node = this.GetNodeByVisibleIndex(rowIndex);
            if (node == null || columnIndex < 0 || columnIndex >= this.Columns.Count) return;
            node.SetValue(this.Columns[columnIndex], value);
        }

        /// <summary>
        /// 所选行的行号（可见行中的位置，树的次序）
        /// </summary>
        public int[] GetSelectedRowHandlesCopy()
        {
            List<TreeListNode> rows = this.AllNodes(true);
            return rows.Where(node => this.Selection.Contains(node)).Select(node => rows.IndexOf(node)).ToArray();
        }

        /// <summary>
        /// 第 rowHandle 行（可见行号）所示的记录（节点的 Tag）；没有该行时为 null
        /// </summary>
        public object GetRow(int rowHandle)
        {
            TreeListNode node = this.GetNodeByVisibleIndex(rowHandle);
            return node == null ? null : node.Tag;
        }

        /// <summary>
        /// 光标所在行的行号（可见行中的位置）；没有时为 -1
        /// </summary>
        public int FocusedRowHandle
        {
            get { return this.FocusedNode == null ? -1 : this.AllNodes(true).IndexOf(this.FocusedNode); }
        }

        /// <summary>
        /// 对每一行（全部节点的副本，操作中可改动树）做 action
        /// </summary>
        public void OperRowCopy(Action<TreeListNode> action)
        {
            this.AllNodes().ToList().ForEach(action);
        }

        /// <summary>
        /// Shows the rows' values again (after the records changed outside the tree).
        /// </summary>
        public void InvalidateObjectInfo()
        {
            this.Invalidate();
        }

        /// <summary>
        /// 在 node 之下（含其本身）勾选显示 element 的行：checkedText 为 True 时勾上，否则取消
        /// </summary>
        public void CheckCodeTreeNode(TreeListNode node, object element, string checkedText)
        {
            if (node == null)
                return;
            bool check;
            bool.TryParse(checkedText, out check);
            if (node.Tag == element || node.DataRecord == element)
                node.Checked = check;
            foreach (TreeListNode child in node.Nodes)
                this.CheckCodeTreeNode(child, element, checkedText);
        }

        /// <summary>
        /// Starts the tree anew: no rows, and one root row (全部) under which rows are added.
        /// </summary>
        public void ReloadTreeListInfo()
        {
            this.ClearNodes();
            this.AppendNode(new object[] { "", "全部", null, "" });
        }

        /// <summary>
        /// Does action for every row of the tree, the rows below rows too.
        /// </summary>
        public void ForEach(Action<TreeListNode> action)
        {
            foreach (TreeListNode node in new System.Collections.Generic.List<TreeListNode>(this.AllNodes(false)))
                action(node);
        }

        /// <summary>
        /// A row was clicked (the focused row is the event's node).
        /// </summary>
        public event RaldaZa.NodeClickEventHandler NodeClick;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            RaldaZa.NodeClickEventHandler handler = NodeClick;
            if (handler != null && this.FocusedNode != null)
                handler(this, new GetNodeValueEventArgs(this.FocusedNode, null));
        }

        /// <summary>
        /// Appends prepared nodes (each with its record in Tag, its child nodes under it) at the top of the tree, their
        /// children under them; when expand, each appended node is expanded.
        /// </summary>
        public void AppendNodes(IEnumerable<TreeListNode> prepared, bool expand)
        {
            Action<TreeListNode, TreeListNode> append = null;
            append = (node, parent) =>
            {
                TreeListNode added = this.AppendNode(node.Tag, parent);
                added.Tag = node.Tag;
                foreach (TreeListNode child in node.Nodes.ToList())
                    append(child, added);
                if (expand)
                    added.Expanded = true;
            };
            foreach (TreeListNode node in prepared)
                append(node, null);
        }

        /// <summary>
        /// Adds nodes built apart (with their children) under parentNode, or as roots when it is null, in their order.
        /// </summary>
        public void AppendNode(System.Collections.Generic.List<TreeListNode> nodes, object parentNode)
        {
            TreeListNodes owner = parentNode == null ? Nodes : ((TreeListNode)parentNode).Nodes;
            foreach (TreeListNode node in nodes)
                owner.Add(node);
        }

        /// <summary>
        /// Runs act on the business object of each node that is a T.
        /// </summary>
        public void ExecuteAct<T>(Action<T> act) where T : class
        {
            foreach (TreeListNode node in this.GetAllNodeList())
            {
                T obj = node.Tag as T;
                if (obj != null)
                    act(obj);
            }
        }

        /// <summary>
        /// 清除所有节点后重新显示数据
        /// </summary>
        public void ClearAndRefreshData()
        {
            this.ClearAll();
            this.RefreshData();
        }

        /// <summary>
        /// 显示选项 (only different rows, highlight) that the windows showing a comparison set.
        /// </summary>
        public TreeListOtherInfo OtherInfo { get; } = new TreeListOtherInfo();

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _repItemMemoEditForNameContent5Red;

        /// <summary>
        /// The memo editor of a name cell that shows its differences in red.
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repItemMemoEditForNameContent5Red
        {
            get { return _repItemMemoEditForNameContent5Red ?? (_repItemMemoEditForNameContent5Red = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit()); }
        }

        /// <summary>
        /// 单元格显示的值 of the node with the given id (FindNodeByID).
        /// </summary>
        public object GetValue(TreeListColumn column, int nodeId)
        {
            return GetValue(column, FindNodeByID(nodeId));
        }

        /// <summary>
        /// The nodes are built again from the data source (expanded when asked).
        /// </summary>
        public void RebindTree_Dev(bool expandAll)
        {
            this.RefreshDataSource();
            if (expandAll)
                this.ExpandAll();
        }

        /// <summary>
        /// Callbacks a form's band helper (BasicHsBandHelper) registers: a derived cell's value, whether a cell is read
        /// only, an edit's extension (true: the value is not taken), and before/after export and after saving.
        /// </summary>
        [Browsable(false)]
        public Func<RaldaZa.QD2013.Model.Element, string, object, TreeCellState, object> GetNodeValueExtand { get; set; }

        [Browsable(false)]
        public Func<RaldaZa.QD2013.Model.Element, string, bool> FireCustomReadOnly { get; set; }

        [Browsable(false)]
        public Func<RaldaZa.QD2013.NodeValueChangeExtandEventArgs, bool> DoUserSetNodeValue { get; set; }

        [Browsable(false)]
        public Action DoExportBefore { get; set; }

        [Browsable(false)]
        public Action DoExportAfter { get; set; }

        [Browsable(false)]
        public Action DoSaveAfter { get; set; }

        /// <summary>
        /// The table's cells are editable or all read only.
        /// </summary>
        public void SetEditState(bool isReadOnly)
        {
            this.OptionsBehavior.Editable = !isReadOnly;
        }

        /// <summary>
        /// The item of the table's first row (null when it shows no item).
        /// </summary>
        [Browsable(false)]
        public RaldaZa.QD2013.Model.XmItem TopBaseXmItem
        {
            get { return this.Nodes.Count == 0 ? null : this.Nodes[0].Tag as RaldaZa.QD2013.Model.XmItem; }
        }

        private ElementDataController _elementDataController;

        [Browsable(false)]
        public ElementDataController ElementDataController
        {
            get { return _elementDataController ?? (_elementDataController = new ElementDataController()); }
        }

        /// <summary>
        /// The element's node when its number cell is being typed (a new or changed row); null otherwise.
        /// </summary>
        public TreeListNode NewModifyNewNode(object element)
        {
            TreeListNode node = FindNodeByElementID(element);
            if (node == null || XMBHColumn == null)
                return null;
            return (node.GetValue(XMBHColumn) + "") == TreeCellState.EditValueModufy.ToString() ? node : null;
        }

        /// <summary>
        /// The nodes of the elements of the number.
        /// </summary>
        public List<TreeListNode> GetNodesByElementID(string bh)
        {
            return this.AllNodes().Where(node => node.Tag is RaldaZa.QD2013.Model.Element && ((RaldaZa.QD2013.Model.Element)node.Tag).BH == bh).ToList();
        }

        /// <summary>
        /// The number (XMBH) and the audit-data (JKDATA) columns; null when the table has none.
        /// </summary>
        [Browsable(false)]
        public TreeListColumn XMBHColumn
        {
            get { return this.Columns.ColumnByFieldName("XMBH"); }
        }

        [Browsable(false)]
        public TreeListColumn JKDATAColumn
        {
            get { return this.Columns.ColumnByFieldName("JKDATA"); }
        }

        /// <summary>
        /// The node's audit-data cell is drawn anew.
        /// </summary>
        public void DrawSJJKCell(TreeListNode node)
        {
            if (node != null)
                this.InvalidateNode(node);
        }

        /// <summary>
        /// The elements of the child rows of the rows whose element has the number.
        /// </summary>
        public List<RaldaZa.QD2013.Model.Element> GetChildsByParentBh(string bh)
        {
            return GetNodesByElementID(bh).SelectMany(node => node.Nodes.Cast<TreeListNode>()).Select(node => node.Tag as RaldaZa.QD2013.Model.Element).Where(element => element != null).ToList();
        }

        /// <summary>
        /// The rows are shown anew from the data.
        /// </summary>
        public void RefreshShow()
        {
            this.RefreshDataSource();
        }

        /// <summary>
        /// The business object of the row (null for none), the value of a row's cell set, and the colours of the
        /// column headers and footer.
        /// </summary>
        public object GetDataRow(TreeListNode node)
        {
            return node == null ? null : node.Tag;
        }

        public void SetValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (node != null)
                node.SetValue(column, value);
        }

        [Browsable(false)]
        public Color HeaderBackground
        {
            get { return this.Appearance.HeaderPanel.BackColor; }
            set { this.Appearance.HeaderPanel.BackColor = value; }
        }

        [Browsable(false)]
        public Color FooterBackground
        {
            get { return this.Appearance.FooterPanel.BackColor; }
            set { this.Appearance.FooterPanel.BackColor = value; }
        }

        /// <summary>
        /// A row of the element under the parent row, after the row given (first when none is).
        /// </summary>
        public TreeListNode InsertNode(RaldaZa.QD2013.Model.Element element, TreeListNode parentNode, TreeListNode prevNode)
        {
            TreeListNode node = this.AppendNode(null, parentNode, element);
            this.SetNodeIndex(node, prevNode == null || prevNode.ParentNode != parentNode ? 0 : this.GetNodeIndex(prevNode) + 1);
            return node;
        }

        /// <summary>
        /// Rows of the elements under the parent row (the row of the parent's number), in their order: the first of
        /// them (null when there is none).
        /// </summary>
        public TreeListNode InsertNode(string parentBh, TreeListNode parentNode, object data, List<RaldaZa.QD2013.Model.Element> elements)
        {
            TreeListNode first = null;
            foreach (RaldaZa.QD2013.Model.Element element in elements)
            {
                TreeListNode node = this.AppendNode(data, parentNode, element);
                if (first == null)
                    first = node;
            }
            return first;
        }

        /// <summary>
        /// A value set on an element's cell by code: the table's set handler takes it (as a user's edit); when it is
        /// taken the record the factory makes is the edit's undo record. True when the value was taken.
        /// </summary>
        public bool SetElementNodeValue(TreeListNode node, SetNodeValueEventArgs e, object selectArgs, RaldaZa.QD2013.Model.Element element, Func<RaldaZa.QD2013.Model.IMemento> memento)
        {
            if (SetNodeValue != null)
                SetNodeValue(this, e);
            if (!e.BestValue)
                return false;
            if (node != null)
                node.SetValue(e.Column, e.Value);
            if (memento != null)
                memento();
            return true;
        }

        /// <summary>
        /// 首行（汇总后的那一行）保持其样式
        /// </summary>
        [Browsable(false)]
        public bool KeepFirstNodeRowStyle { get; set; }

        /// <summary>
        /// 勾选列表中各业务对象所在的节点
        /// </summary>
        public void CheckItemsByListItems(IEnumerable busObjs)
        {
            if (busObjs == null)
                return;
            foreach (object busObj in busObjs)
                SetCheck(busObj, true);
        }

        /// <summary>
        /// 业务对象改了之后重绘其节点（其标志图标随之更新）
        /// </summary>
        public void UpdateChangedNodeIcon(object busObj)
        {
            refreshNode(busObj);
        }

        /// <summary>
        /// 成批改动节点之前、之后：其间树不重绘
        /// </summary>
        public void BeginSelect()
        {
            BeginUpdate();
        }

        public void EndSelect()
        {
            EndUpdate();
        }

        /// <summary>
        /// 单元格编辑时用的文字编辑控件（空为默认编辑器）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control EditTextUC { get; set; }

        /// <summary>
        /// 询问文件名后把树表导出为 Excel 文件；取消为 false
        /// </summary>
        public bool ExportToExcel()
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel2007(xlsx格式)|*.xlsx", FileName = Name + ".xlsx" })
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return false;
                ExportToXlsx(dialog.FileName);
                return true;
            }
        }

        /// <summary>
        /// 重建本树期间所挂的另一棵树（合并材料窗口重建时设置，建完清空）
        /// </summary>
        public cxTreeList ParentListControl { get; set; }

        /// <summary>
        /// Shows the bill items, one row each (the row's Tag holds its item; the cells come from GetNodeValue).
        /// </summary>
        public void SetXmList(List<RaldaZa.QD2013.Model.XmItem> items)
        {
            BeginUnboundLoad();
            ClearNodes();
            foreach (RaldaZa.QD2013.Model.XmItem item in items)
                AppendNode(new object[Columns.Count], null).Tag = item;
            EndUnboundLoad();
        }

        /// <summary>
        /// The bill items of the rows the user marked (selected), in the tree's order.
        /// </summary>
        public List<RaldaZa.QD2013.Model.XmItem> GetChecklist()
        {
            return this.AllNodes().Where(node => Selection.Contains(node)).Select(node => node.Tag).OfType<RaldaZa.QD2013.Model.XmItem>().ToList();
        }

        /// <summary>
        /// Hides the tip of the last change the tree shows: the tree shows no such tip here.
        /// </summary>
        public void HideTipMemento()
        {
        }

        /// <summary>
        /// 树示出的是清单项目（导出 Excel 时层级按项目、子目分）；默认否
        /// </summary>
        public bool XmMode { get; set; }

        /// <summary>
        /// 层级所对应的第一列在列集合中的位置（第 i 级为 HeadIndex + i 列）
        /// </summary>
        public int HeadIndex { get; set; }

        /// <summary>
        /// 树所示报表的编码（空为无）
        /// </summary>
        public string FF0001 { get; set; } = string.Empty;

        /// <summary>
        /// 树的附加属性（按名称）
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> Attributes1 { get; } = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// 记录的附加属性：树的同名属性，没有时为 0
        /// </summary>
        public object GetAttribute1(System.Windows.Forms.TreeNode record, string name)
        {
            object value;
            return this.Attributes1.TryGetValue(name, out value) ? value : 0;
        }

        /// <summary>
        /// 列选择窗口显示查找框
        /// </summary>
        public bool CustomizationFormSearchBoxVisible { get; set; }

        /// <summary>
        /// 树所显示的数据（填充树的一方设置）
        /// </summary>
        [Browsable(false)]
        public object MyDataSource { get; set; }

        /// <summary>
        /// 设计器设置的显示选项；列表本身不读它
        /// </summary>
        public bool HiRate { get; set; }

        /// <summary>
        /// 不显示值的列（按字段名）
        /// </summary>
        public string[] nullColumns;

        /// <summary>
        /// LoadTree 所载的数据源（目录）
        /// </summary>
        public object TreeListDataSource { get; set; }

        /// <summary>
        /// 添加（或取得）下拉选择列：列名为 caption，下拉项为 items
        /// </summary>
        public TreeListColumn SetSuperColumn(string caption, ComListBoxItem[] items, int width)
        {
            TreeListColumn column = Columns[caption] ?? AddColumn(caption, caption, width, false, true);
            column.Width = width;
            var combo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            foreach (ComListBoxItem item in items)
                combo.Items.Add(item);
            column.ColumnEdit = combo;
            return column;
        }

        /// <summary>
        /// 按目录载入树：目录（及其下级目录）的每个项目一行（行的 Tag 为 DefineItem），项目的下级项目为其子行
        /// </summary>
        public void LoadTree(RaldaZa.QD2013.Model.GcCatalog catalog, bool expand)
        {
            ClearAll();
            TreeListDataSource = catalog;
            LoadCatalogItems(catalog);
            if (expand)
                ExpandAll();
        }

        private void LoadCatalogItems(RaldaZa.QD2013.Model.GcCatalog catalog)
        {
            foreach (RaldaZa.QD2013.Model.XmItem item in catalog.XmItems)
                LoadItem(item, null);
            foreach (RaldaZa.QD2013.Model.GcCatalog child in catalog.Catalogs)
                LoadCatalogItems(child);
        }

        private void LoadItem(RaldaZa.QD2013.Model.XmItem item, TreeListNode parent)
        {
            TreeListNode node = AddNode(new DefineItem(item), parent);
            if (item.XmItems != null)
                foreach (RaldaZa.QD2013.Model.XmItem child in item.XmItems)
                    LoadItem(child, node);
        }

        /// <summary>
        /// 以表的行重建树节点：每行一个节点（Tag 为该行），行的各列依次为节点各列的值；有 Id、ParentId 列时节点挂在
        /// ParentId 所指的行的节点下（找不到的挂在根上）
        /// </summary>
        public void SynchronizeDataSourceToTreeNodes(System.Data.DataTable table)
        {
            this.BeginUnboundLoad();
            this.ClearNodes();
            bool tree = table.Columns.Contains("Id") && table.Columns.Contains("ParentId");
            var nodes = new Dictionary<string, TreeListNode>();
            foreach (System.Data.DataRow row in table.Rows)
            {
                TreeListNode parent = null;
                if (tree)
                    nodes.TryGetValue(row["ParentId"].ToString(), out parent);
                TreeListNode node = this.AppendNode(row.ItemArray.Take(this.Columns.Count).ToArray(), parent, row);
                if (tree)
                    nodes[row["Id"].ToString()] = node;
            }
            this.EndUnboundLoad();
        }

        /// <summary>
        /// 树的大小改变后（由 OnResize 发出）
        /// </summary>
        public event EventHandler Risize;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Risize != null)
                Risize(this, e);
        }

        /// <summary>
        /// Ticks every node (true) or clears every tick (false).
        /// </summary>
        public void CheckAll(bool check)
        {
            if (check)
                CheckedAll(null);
            else
                UnCheckAll();
        }
    }

    /// <summary>
    /// 树形表格的显示选项
    /// </summary>
    public class TreeListOtherInfo
    {
        public bool OnlyShowDifferentData { get; set; }
        public bool HighLight { get; set; }
    }
}
