using System;
using System.Collections;
using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager.Forms
{
    /// <summary>
    /// Sorts a list view's items by the text of one column: as numbers or dates when both
    /// texts are such, else as text; in Order (None: unsorted).
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }

        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
                return 0;
            string a = Text(x as ListViewItem), b = Text(y as ListViewItem);
            int result;
            double da, db;
            DateTime ta, tb;
            if (double.TryParse(a, out da) && double.TryParse(b, out db))
                result = da.CompareTo(db);
            else if (DateTime.TryParse(a, out ta) && DateTime.TryParse(b, out tb))
                result = ta.CompareTo(tb);
            else
                result = string.Compare(a, b, StringComparison.CurrentCulture);
            return Order == SortOrder.Descending ? -result : result;
        }

        private string Text(ListViewItem item)
        {
            if (item == null || SortColumn < 0 || SortColumn >= item.SubItems.Count)
                return string.Empty;
            return item.SubItems[SortColumn].Text;
        }
    }
}
