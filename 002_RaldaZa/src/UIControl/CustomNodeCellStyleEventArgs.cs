/*
 * Event arguments carrying a single DevExpress TreeListNode that the raiser sets.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.UIControl
{
    public class CustomNodeCellStyleEventArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
    }
}
