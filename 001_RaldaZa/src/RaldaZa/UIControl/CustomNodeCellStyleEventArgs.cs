/*
 * Event data for CustomNodeCellStyle. It carries the appearance, column and node of one tree-list
 * cell, and a handler can read or replace each of them, so the code raising the event can read
 * changes back from the same object.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 为CustomNodeCellStyle事件提供数据。
    /// </summary>
    public class CustomNodeCellStyleEventArgs : EventArgs
    {
        AppearanceObject appearance;
        TreeListColumn column;
        TreeListNode node;

        public CustomNodeCellStyleEventArgs(AppearanceObject appearance, TreeListColumn column, TreeListNode node)
        {
            // Stores the three references as given, without null checks.
            this.appearance = appearance;
            this.column = column;
            this.node = node;
        }

        /// <summary>
        /// 获取或设置在指定行上绘制单元格的样式。
        /// </summary>
        public AppearanceObject Appearance
        {
            get { return this.appearance; }
            // Assigning replaces the whole appearance object instead of changing the one that was
            // passed in.
            set { this.appearance = value; }
        }

        /// <summary>
        /// 获取指定单元格绘制的列。
        /// </summary>
        public TreeListColumn Column
        {
            get { return this.column; }
            set { this.column = value; }
        }

        /// <summary>
        /// 获取指定单元格绘制的节点。
        /// </summary>
        public TreeListNode Node
        {
            get { return this.node; }
            set { this.node = value; }
        }
    }
}
