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
using System.Collections.Generic;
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
    public class cxTreeList : TreeList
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

        #region 类静态实例
        /// <summary>
        /// 类的静态实例
        /// </summary>
        private static cxTreeList defaultInstance;
        #endregion
    }
}
