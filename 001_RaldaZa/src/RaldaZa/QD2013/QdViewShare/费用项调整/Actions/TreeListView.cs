using System.Linq;
using System.Windows.Forms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    /// <summary>
    /// A view seen through its tree list: the fee adjustment pages each show their comparison in a
    /// cxTreeListPlus.
    /// </summary>
    class TreeListView {
        public TreeListView(cxTreeListPlus treeList) {
            TreeList = treeList;
        }

        public cxTreeListPlus TreeList { get; private set; }
    }

    static class TreeListViewExtensions {
        /// <summary>
        /// The first cxTreeListPlus among the view's controls (searched depth first, as
        /// DocumentWorkspace.TreeList searches the active view); null for no view.
        /// </summary>
        public static TreeListView AsTreeListView(this IBaseExpansionView view) {
            if (view == null)
                return null;
            return new TreeListView(FindTreeList(view as Control));
        }

        static cxTreeListPlus FindTreeList(Control control) {
            if (control == null)
                return null;
            if (control is cxTreeListPlus)
                return (cxTreeListPlus)control;
            return control.Controls.Cast<Control>().Select(FindTreeList).FirstOrDefault(t => t != null);
        }

        /// <summary>
        /// Scrolls the view's tree to its row at the index given (counted over all rows, parents
        /// before their children) and makes it the focused one; nothing without a view or tree, or
        /// for an index outside the rows.
        /// </summary>
        public static void ShenScrollToRowIndex(this TreeListView view, int rowIndex) {
            if (view == null || view.TreeList == null || rowIndex < 0)
                return;
            var rows = view.TreeList.GetNodeList();
            if (rowIndex < rows.Count)
                view.TreeList.FocusedNode = rows[rowIndex];
        }
    }
}
