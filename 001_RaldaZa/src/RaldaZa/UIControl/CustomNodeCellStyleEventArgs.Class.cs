/*
 * Event data for styling one tree-list cell, carrying an appearance, a column and a node; the
 * three private fields are hidden from debugger variable views, while the public Node property
 * keeps its own separate storage.
 */
namespace RaldaZa.UIControl
{
    using DevExpress.Utils;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Diagnostics;
	using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// 自定义单元格样式事件
    /// </summary>
    public class CustomNodeCellStyleEventArgs : EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AppearanceObject appearance;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TreeListColumn column;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TreeListNode node;

	    /// <summary>
	    /// Auto-property with its own compiler-made backing field, so setting Node leaves the
	    /// private node field above unchanged, and the reverse.
	    /// </summary>
	    public TreeListNode Node
	    {
		    // NoInlining keeps each accessor a real call rather than being folded into its caller.
		    [MethodImpl(MethodImplOptions.NoInlining)] get;
		    [MethodImpl(MethodImplOptions.NoInlining)] set;
	    }
	    /// <summary>
	    /// 类的静态实例
	    /// </summary>
	    internal static CustomNodeCellStyleEventArgs Empty;
    }
}
