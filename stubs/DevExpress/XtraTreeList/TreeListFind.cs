// Stands in for the DevExpress library (the tree list's find panel and scroll bar settings): the called members
// only, written from the program's callers. The find panel is a top strip named "FindControl" holding an MRUEdit;
// its text filters the rows to the nodes whose shown texts contain it (with their parents).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList
    {
        private Panel findPanel;
        private string findFilterText = string.Empty;

        public event EventHandler LayoutUpdated;
        public event BandEventHandler BandWidthChanged;

        public ScrollVisibility VertScrollVisibility { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }

        /// <summary>The text the rows are filtered by.</summary>
        public string FindFilterText { get { return findFilterText; } }
        public string FindPanelText { get { return findFilterText; } set { ApplyFindFilter(value); } }

        public bool FindPanelVisible
        {
            get { return findPanel != null && findPanel.Visible; }
            set { if (value) ShowFindPanel(); else HideFindPanel(); }
        }

        private int PanelTop { get { return FindPanelVisible ? findPanel.Height : 0; } }

        public void ShowFindPanel()
        {
            if (findPanel == null)
            {
                findPanel = new Panel { Name = "FindControl", Dock = DockStyle.Top, Height = 30, Padding = new Padding(4) };
                var editor = new MRUEdit { Dock = DockStyle.Fill };
                editor.EditValueChanged += (sender, e) => ApplyFindFilter(editor.Text);
                editor.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Escape) HideFindPanel(); };
                var close = new SimpleButton { Text = "×", Dock = DockStyle.Right, Width = 24 };
                close.Click += (sender, e) => HideFindPanel();
                findPanel.Controls.Add(editor);
                findPanel.Controls.Add(close);
                Controls.Add(findPanel);
            }
            findPanel.Visible = true;
            LayoutChangedInternal();
        }

        public void HideFindPanel()
        {
            if (findPanel == null) return;
            findPanel.Visible = false;
            ApplyFindFilter(string.Empty);
            LayoutChangedInternal();
        }

        /// <summary>Shows only the nodes (and their parents) whose shown texts contain the text.</summary>
        public void ApplyFindFilter(string filterText)
        {
            findFilterText = (filterText ?? string.Empty).Trim();
            LayoutChangedInternal();
        }

        private bool MatchesFind(TreeListNode node)
        {
            if (findFilterText.Length == 0) return true;
            foreach (TreeListColumn column in GetVisibleColumns())
                if (GetDisplayText(node, column).IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0) return true;
            foreach (TreeListNode child in node.Nodes) if (MatchesFind(child)) return true;
            return false;
        }
    }
}
