using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航
{
    /// <summary>
    /// The control a listing/ration navigation expansion gives: each pane is a page of its caption,
    /// the pages in the order of their group numbers (a pane added with a number already present
    /// comes after the ones of that number). Started on a workspace, it starts every pane on it.
    /// </summary>
    public class NavigationBar : UserControl, IInitView
    {
        private readonly TabControl _tabControl;

        public NavigationBar()
        {
            _tabControl = new TabControl();
            _tabControl.Dock = DockStyle.Fill;
            this.Controls.Add(_tabControl);
        }

        /// <summary>
        /// The panes, in page order.
        /// </summary>
        public IEnumerable<BaseGclExpansionView> Views
        {
            get
            {
                return _tabControl.TabPages.Cast<TabPage>()
                    .SelectMany(p => p.Controls.OfType<BaseGclExpansionView>());
            }
        }

        /// <summary>
        /// Adds the pane as a page of the caption at the place of its group number. The bar takes
        /// the caption of its first page as its own text.
        /// </summary>
        public void AddPageGroup(int groupIndex, string caption, BaseGclExpansionView view)
        {
            view.TopLevel = false;
            view.FormBorderStyle = FormBorderStyle.None;
            view.Dock = DockStyle.Fill;
            view.Text = caption;

            TabPage page = new TabPage(caption);
            page.Name = caption;
            page.Tag = groupIndex;
            page.Controls.Add(view);
            view.Visible = true;

            int position = _tabControl.TabPages.Count;
            while (position > 0 && (int)_tabControl.TabPages[position - 1].Tag > groupIndex)
                position--;
            _tabControl.TabPages.Insert(position, page);

            this.Text = _tabControl.TabPages[0].Text;
        }

        public void Init(IDocumentWorkspace workspace)
        {
            foreach (BaseGclExpansionView view in Views.ToList())
                view.Init(workspace);
        }
    }
}
