namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraTreeList;

    /// <summary>
    /// The list of the local project data's bill items (IXmInfo rows, keyed by 内部ID).
    /// </summary>
    public class RayTreeList : TreeList
    {
        /// <summary>
        /// The visible index of the focused row; -1 (none focused) clears the focus.
        /// </summary>
        public int SelectedIndex
        {
            get { return this.GetVisibleIndexByNode(this.FocusedNode); }
            set { this.FocusedNode = value < 0 ? null : this.GetNodeByVisibleIndex(value); }
        }

        /// <summary>
        /// The rows bound to the list.
        /// </summary>
        public IEnumerable<object> BindItems
        {
            get
            {
                IEnumerable items = this.DataSource as IEnumerable;
                return items == null ? Enumerable.Empty<object>() : items.Cast<object>();
            }
        }

        /// <summary>
        /// The list shows its bound rows anew.
        /// </summary>
        public void RefreshData()
        {
            this.RefreshDataSource();
        }
    }
}
