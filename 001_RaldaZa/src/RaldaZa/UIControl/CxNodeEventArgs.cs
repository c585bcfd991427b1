using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using System.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Dynamic;
namespace RaldaZa.UIControl
{
    /// <summary>
    /// 节点基础事件参数
    /// </summary>
    public class CxNodeBaseEventArgs : EventArgs
    {
        /// <summary>
        /// 事件的当前列
        /// </summary>
        public TreeListColumn Column { get; private set; }
        /// <summary>
        /// 事件的当前节点
        /// </summary>
        public TreeListNode Node { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <summary>
        /// 属性路径（问的是行上某个属性的值时；为空时问行自身的值）
        /// </summary>
        public string PropPath { get; set; }

        /// <summary>
        /// 属性信息（键、标记、值列表）
        /// </summary>
        public NodePropInfo Prop { get; set; }

        /// <summary>
        /// 行所属的目录
        /// </summary>
        public RaldaZa.QD2013.Model.GcCatalog Catalog { get; set; }

        public CxNodeBaseEventArgs(TreeListNode node, TreeListColumn column)
        {
            this.Node = node;
            this.Column = column;
        }

        /// <summary>
        /// 事件的当前列的字段名
        /// </summary>
        public string FieldName
        {
            get { return this.Column == null ? null : this.Column.FieldName; }
        }

        /// <summary>
        /// 当前节点 <see cref="Node"/> 绑定的业务对象（节点的 Tag，否则节点的数据行）
        /// </summary>
        public object DataItem
        {
            get { return this.Node == null ? null : this.Node.Tag ?? this.Node.DataRecord; }
        }

        /// <summary>
        /// 当前节点绑定的元素（<see cref="DataItem"/> 不是元素时为空）
        /// </summary>
        public RaldaZa.QD2013.Model.Element Element
        {
            get { return this.DataItem as RaldaZa.QD2013.Model.Element; }
        }

        /// <summary>
        /// 获取当前节点 <see cref="Node"/> 绑定的 数据行 指定类型
        /// </summary>
        /// <typeparam name="TDest">数据行 的类型 必须是 <see cref="System.Data.DataRow"/> 的派生类型</typeparam>
        /// <returns>返回当前节点 <see cref="Node"/> 绑定的 数据行 或 空</returns>
        public TDest NodeTagAs<TDest>() where TDest : class
        {
            // If the bound value is missing or is not a TDest, the "as" cast yields null instead
            // of throwing. Node must be set, or this line throws.
            var dataRow = this.Node.GetValue(TreeListControlUtils.NodeRowTag);
            return dataRow as TDest;
        }

        // 各节点的键（Guid），随节点保留
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<TreeListNode, object> _nodeGuids = new System.Runtime.CompilerServices.ConditionalWeakTable<TreeListNode, object>();

        /// <summary>
        /// 节点的键：设置后随节点保留；未设置时为 Guid.Empty
        /// </summary>
        public Guid Guid
        {
            get
            {
                object guid;
                return this.Node != null && _nodeGuids.TryGetValue(this.Node, out guid) ? (Guid)guid : Guid.Empty;
            }
            set
            {
                if (this.Node == null) return;
                _nodeGuids.Remove(this.Node);
                _nodeGuids.Add(this.Node, value);
            }
        }

        /// <summary>
        /// 列的序号（<see cref="Column"/> 在树的列中的位置）；没有列时为 -1
        /// </summary>
        public int ColumnIndex
        {
            get { return this.Column == null ? -1 : this.Column.AbsoluteIndex; }
        }

        /// <summary>
        /// 节点在树中的行号；没有节点时为 -1
        /// </summary>
        public int RowIndex
        {
            get { return this.Node == null || this.Node.TreeList == null ? -1 : this.Node.TreeList.GetVisibleIndexByNode(this.Node); }
        }

        /// <summary>
        /// 同 <see cref="FieldName"/>
        /// </summary>
        public string ColumnName
        {
            get { return this.FieldName; }
        }

        /// <summary>
        /// 同 <see cref="DataItem"/>（节点所绑定的行数据）
        /// </summary>
        public object RowData
        {
            get { return this.DataItem; }
        }

        private NodeValueTable _columns;

        /// <summary>
        /// 节点的明细行表：列为所在树的各列（字段名）与 Tag；处理者按节点的数据填行
        /// </summary>
        public NodeValueTable Columns
        {
            get { return this._columns ?? (this._columns = new NodeValueTable(this.Node == null ? null : this.Node.TreeList)); }
        }

        /// <summary>
        /// 事件的节点（<see cref="NodeValueNode.OriginalNode"/> 为 <see cref="Node"/>）
        /// </summary>
        public NodeValueNode TreeListNode
        {
            get { return new NodeValueNode(this.Node); }
        }
    }

    /// <summary>
    /// 查询指定列 可选值 事件参数
    /// </summary>
    public class QueryCellOptionsValueEventArgs : CxNodeBaseEventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public QueryCellOptionsValueEventArgs(TreeListNode node, TreeListColumn column)
            : base(node, column)
        {
        }

        /// <summary>
        /// 单元格 可选值 编辑器
        /// </summary>
        public RepositoryItemComboBox CellEditor { get; set; }

        /// <summary>
        /// 单元格所在的树
        /// </summary>
        public cxTreeList TreeList
        {
            get { return this.Column == null ? null : this.Column.TreeList as cxTreeList; }
        }

        /// <summary>
        /// 单元格只读
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// 单元格显示为只读
        /// </summary>
        public bool DisplayReadOnly { get; set; }
    }

    /// <summary>
    /// What a <see cref="GetNodeValueEventArgs"/> asks: the cell's value, or whether the node is a group row.
    /// </summary>
    public enum GetNodeValueType
    {
        Value,
        IsGroup
    }

    /// <summary>
    /// 节点数值 操作流程事件参数
    /// </summary>
    public class GetNodeValueEventArgs : CxNodeBaseEventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GetNodeValueEventArgs(TreeListNode node, TreeListColumn column)
            : base(node, column)
        {
        }

        /// <summary>
        /// 节点单元格状态信息
        /// </summary>
        public TreeCellState CellState { get; set; }

        /// <summary>
        /// 处理者是否给出了值
        /// </summary>
        public bool ReturnValue { get; set; }

        /// <summary>
        /// 同 <see cref="Value"/>
        /// </summary>
        public object NodeValue { get { return Value; } set { Value = value; } }
        /// <summary>
        /// 节点 数值信息 <see cref="CxNodeBaseEventArgs.Column"/> 所属的 值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 同 <see cref="Value"/>
        /// </summary>
        public object Val { get { return Value; } set { Value = value; } }

        /// <summary>
        /// 树表自己为该单元格取得的值（处理本事件之前的 <see cref="Value"/>）
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// The node's path as a handler gives it (the codes from the root down, each followed by "-").
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Whether the handler counts the node as used (its check cell holds true).
        /// </summary>
        public bool isUsed { get; set; }

        /// <summary>
        /// 取值的键（列的字段名）
        /// </summary>
        public string Key { get { return FieldName; } }

        /// <summary>
        /// The row's caption as a handler marks it (other-fee tree: "~~~~" on a branch).
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// The row a handler that walks the tree row by row is at (ID -1 before the first).
        /// </summary>
        public TreeDataSourceNode DataSourceNode { get; set; }

        /// <summary>
        /// Whether the walking handler gave a row (its Values); false ends the walk.
        /// </summary>
        public bool HasValue { get; set; }

        public object[] Values { get; set; }

        /// <summary>
        /// The value as text, for a handler that reads cells by field name.
        /// </summary>
        public string ResultString { get { return Value as string; } set { Value = value; } }

        /// <summary>
        /// What the handler is asked for: the cell's value, or whether the node is a group row.
        /// </summary>
        public GetNodeValueType VType { get; set; }

        /// <summary>
        /// 同 <see cref="CxNodeBaseEventArgs.Node"/>
        /// </summary>
        public TreeListNode FocusedNode { get { return Node; } }

        /// <summary>
        /// The "ID" field of the node's record (null when it has none).
        /// </summary>
        public object Id
        {
            get
            {
                if (this.Node == null || this.Node.TreeList == null)
                    return null;
                object record = this.Node.TreeList.GetDataRecordByNode(this.Node);
                System.Reflection.PropertyInfo id = record == null ? null : record.GetType().GetProperty("ID");
                return id == null ? null : id.GetValue(record, null);
            }
        }

        /// <summary>
        /// The field the cell's column shows.
        /// </summary>
        public string PropName
        {
            get { return this.Column == null ? null : this.Column.FieldName; }
        }

        /// <summary>
        /// 节点绑定的业务对象（节点的 Tag）
        /// </summary>
        public object Tag { get { return Node == null ? null : Node.Tag; } }

        /// <summary>
        /// 列在树表各列中的序号
        /// </summary>
        public int TitleIndex { get { return Column == null ? -1 : Column.AbsoluteIndex; } }

        /// <summary>
        /// 取值所在的工作表列（表格导入时由模板行的列号给出）
        /// </summary>
        public int FreshRowCellIndex { get; set; }

        /// <summary>
        /// 是数据单元格（有节点和列）
        /// </summary>
        public bool IsDataCell
        {
            get { return Node != null && Column != null; }
        }

        /// <summary>
        /// What the tree attaches to the request: its bound list; a handler that hands back the node's record (as both
        /// this and the value) has the cell show the record's field of the column.
        /// </summary>
        public object AttachValue { get; set; }

        /// <summary>
        /// The node's index in the bound list (-1 without a node).
        /// </summary>
        public int DataIndex { get { return Node == null ? -1 : Node.Id; } }

        /// <summary>
        /// The node's row among the tree's rows (-1 without a node).
        /// </summary>
        public int DisplayIndex { get { return Node == null ? -1 : Node.AbsoluteIndex; } }
    }

    /// <summary>
    /// 节点数值 设置流程事件参数
    /// </summary>
    public class SetNodeValueEventArgs : CxNodeBaseEventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SetNodeValueEventArgs(TreeListNode node, TreeListColumn column)
            : base(node, column)
        {
        }

        /// <summary>
        /// 值是否按输入写回（处理者置为 false 时不写回）
        /// </summary>
        public bool BestValue { get; set; } = true;

        /// <summary>
        /// The tree the node is in.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList TreeList
        {
            get { return Node == null ? null : Node.TreeList; }
        }

        /// <summary>
        /// 节点 数值信息 <see cref="CxNodeBaseEventArgs.Column"/> 所属的 值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 同 <see cref="Value"/>
        /// </summary>
        public object Val { get { return Value; } set { Value = value; } }

        /// <summary>
        /// 同 <see cref="Value"/>（用户输入、要写回的值）
        /// </summary>
        public object ItemValue { get { return Value; } set { Value = value; } }

        /// <summary>
        /// 同 <see cref="CxNodeBaseEventArgs.Column"/>
        /// </summary>
        public TreeListColumn column { get { return Column; } }

        /// <summary>
        /// 同 <see cref="CxNodeBaseEventArgs.Node"/>（正在设置值的节点）
        /// </summary>
        public TreeListNode FocusedNode { get { return Node; } }

        /// <summary>
        /// 设置值的键（列的字段名）
        /// </summary>
        public string Key { get { return FieldName; } }

        /// <summary>
        /// 同 <see cref="Value"/>（用户输入的新值）
        /// </summary>
        public object NewValue { get { return Value; } set { Value = value; } }

        /// <summary>
        /// A value set on an element's cell by code (not from a node the user edited): the element, the column and the value.
        /// </summary>
        public SetNodeValueEventArgs(RaldaZa.QD2013.Model.Element element, TreeListColumn column, object val)
            : base(null, column)
        {
            this._element = element;
            this.Value = val;
        }

        private RaldaZa.QD2013.Model.Element _element;

        /// <summary>
        /// The element of the cell (the node's), its value before (oldVal) and the library items picked for it.
        /// </summary>
        public RaldaZa.QD2013.Model.Element element
        {
            get { return _element ?? (Node == null ? null : Node.Tag as RaldaZa.QD2013.Model.Element); }
        }

        public object oldVal { get; set; }

        public SelectArgs selectArgs { get; } = new SelectArgs();

        /// <summary>
        /// The items picked from a library for a cell (none when the value was typed).
        /// </summary>
        public class SelectArgs
        {
            public object[] selectedObjs = new object[0];
        }

        /// <summary>
        /// 将值写入节点的该列单元格
        /// </summary>
        public void SetValue(object value)
        {
            Node.SetValue(Column, value);
        }

        /// <summary>
        /// The value set is a ticked check box (a check column's true).
        /// </summary>
        public bool Checked
        {
            get { return Value is bool && (bool)Value; }
        }

        /// <summary>
        /// The row's caption as a handler marks it (other-fee tree: "~~~~" on a branch).
        /// </summary>
        public string Caption { get; set; }
    }

    /// <summary>
    /// 获取节点值的事件处理
    /// </summary>
    public delegate void GetNodeValueEventHandler(object sender, GetNodeValueEventArgs e);

    /// <summary>
    /// 设置节点值的事件处理
    /// </summary>
    public delegate void SetNodeValueEventHandler(object sender, SetNodeValueEventArgs e);

    /// <summary>
    /// 颜色管理类
    /// </summary>
    public class cxCustomColor
    {
        private string _Name;
        private string _Description;
        private Color _Color;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        /// <summary>
        /// 颜色值
        /// </summary>
        public Color Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
    }

    /// <summary>
    /// 颜色管理动态类
    /// </summary>
    public class cxVirtualColorDictionary : DynamicObject
    {
        List<cxCustomColor> _CustomColors;
        Color _defaultValue;
        /// <summary>
        /// 构造函数
        /// </summary>
        public cxVirtualColorDictionary() { this._CustomColors = new List<cxCustomColor>(); }
        /// <summary>
        /// 返回所有的颜色集合
        /// </summary>
        public List<cxCustomColor> Colors
        {
            get
            {
                // This is the same list instance the lookups use, so edits made through it change
                // what later reads return.
                return this._CustomColors;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="customColors">所有的自定义颜色集合</param>
        /// <param name="defaultColor">默认返回的自定义颜色值，当自定义的颜色找不到时，使用默认颜色</param>
        public cxVirtualColorDictionary(List<cxCustomColor> customColors, Color defaultColor)
        {
            // The caller's list is stored by reference, not copied, so outside changes to it show
            // up here.
            this._CustomColors = customColors;
            _defaultValue = defaultColor;
        }

        /// <summary>
        /// 动态获取属性值
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Lookup is exact, case-sensitive string equality, and Find returns the first match,
            // so with duplicate names the earlier entry wins.
            var color = _CustomColors.Find(e => e.Name == binder.Name);
            // Always returns true, so any member name read dynamically yields a Color. An unknown
            // name such as palette.Roof gives the default colour rather than a binder exception.
            result = color != null ? color.Color : _defaultValue;
            return true;
        }
        /// <summary>
        /// 动态设置属性值
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // This only updates an existing entry; the list never grows. The value must be a
            // Color, or the cast throws InvalidCastException.
            _CustomColors.Find(e => e.Name == binder.Name).Color = (Color)value;
            return true;
        }
        /// <summary>
        /// 将颜色集合清除
        /// </summary>
        public void Clear()
        {
            // This empties the list passed to the constructor. After it, every dynamic read
            // returns the default colour.
            _CustomColors.Clear();
        }
        /// <summary>
        /// 获取颜色值，如果颜色不存在，则返回默认值
        /// </summary>
        public Color TryGetColorDef(string colorName, Color defaultColor)
        {
            // A null or empty name returns the constructor's default colour. An unknown name
            // returns the caller's defaultColor instead.
            if (string.IsNullOrEmpty(colorName))
            {
                return _defaultValue;
            }
            var color = _CustomColors.Find(e => e.Name == colorName);

            if (color == null)
            {
                return defaultColor;
            }

            return color.Color;
        }
    }

    /// <summary>
    /// 行上一个属性的信息：键、标记、可选值
    /// </summary>
    public class NodePropInfo
    {
        public string Key { get; set; }
        public string Tag { get; set; }
        public List<NodePropValue> ValueList { get; } = new List<NodePropValue>();
    }

    /// <summary>
    /// 属性的一个可选值：代码及显示文字
    /// </summary>
    public class NodePropValue
    {
        public string Value { get; set; }
        public string DisplayValue { get; set; }
    }
}
