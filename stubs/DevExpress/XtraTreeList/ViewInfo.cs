// Stands in for the DevExpress library (DevExpress.XtraTreeList.ViewInfo): the called members only, written from
// the program's callers. The layout the tree list was last painted with: its row area, rows and row appearance.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
        private readonly TreeList treeList;

        public TreeListViewInfo(TreeList treeList)
        {
            this.treeList = treeList;
            ViewRects = new TreeListViewRects();
            RowsInfo = new TreeListRowsInfo();
            PaintAppearance = new TreeListAppearanceCollection();
        }

        public TreeList TreeList { get { return treeList; } }
        public TreeListViewRects ViewRects { get; private set; }
        public TreeListRowsInfo RowsInfo { get; private set; }
        public TreeListAppearanceCollection PaintAppearance { get; private set; }

        /// <summary>Where a cell is drawn.</summary>
        public CellInfo GetViewInfo(Columns.TreeListColumn column, Nodes.TreeListNode node)
        {
            return new CellInfo { Column = column, Node = node, Bounds = treeList.GetCellBounds(node, column) };
        }

        internal void Update(Rectangle rows, int firstRow, int rowCount, AppearanceObject row)
        {
            ViewRects.Rows = rows;
            RowsInfo.Rows.Clear();
            for (int i = 0; i < rowCount; i++) RowsInfo.Rows.Add(treeList.GetNodeByVisibleIndex(firstRow + i));
            PaintAppearance.Row.Assign(row);
        }
    }

    public class CellInfo
    {
        public Columns.TreeListColumn Column { get; internal set; }
        public Nodes.TreeListNode Node { get; internal set; }
        public Rectangle Bounds { get; internal set; }
    }

    public class TreeListViewRects
    {
        /// <summary>The area the rows are drawn in.</summary>
        public Rectangle Rows { get; internal set; }
    }

    public class TreeListRowsInfo
    {
        /// <summary>The nodes drawn as rows, top to bottom.</summary>
        public List<Nodes.TreeListNode> Rows { get; } = new List<Nodes.TreeListNode>();
    }
}
