using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The rows of a workspace's active page (its first item tree): their font size and the marks made on them.
    /// </summary>
    public class LineOperate
    {
        private readonly Func<cxTreeList> _tree;
        private string _font = "9";

        public LineOperate(Func<cxTreeList> tree)
        {
            _tree = tree;
        }

        /// <summary>
        /// The rows' font size (text); setting it gives the tree that size.
        /// </summary>
        public string Font
        {
            get { return _font; }
            set
            {
                _font = value;
                ReSetFontAuto2(0f, null);
            }
        }

        /// <summary>
        /// The tree takes the font size again (size 0: the Font set).
        /// </summary>
        public void ReSetFontAuto2(float size, object rows)
        {
            cxTreeList tree = _tree();
            float value;
            if (size <= 0 && !float.TryParse(_font, out value))
                return;
            value = size > 0 ? size : float.Parse(_font);
            if (tree != null)
                tree.Font = new System.Drawing.Font(tree.Font.FontFamily, value);
        }

        /// <summary> The rows opened through a ration link. </summary>
        public List<object> GoldGcLinkExpandsist { get; } = new List<object>();

        /// <summary> The lines dragged onto the quantities. </summary>
        public List<object> VGGCLDragLine { get; } = new List<object>();

        /// <summary> The last mark done on the rows. </summary>
        public RowSymbol Flag { get; set; }
    }

    /// <summary>
    /// The element operations' own link and drag lists.
    /// </summary>
    public class ElementOperatePackage
    {
        public List<object> GetVGGCLDragLine { get; } = new List<object>();

        public List<object> GetGoldGcLinkExpandsist { get; } = new List<object>();
    }

    /// <summary>
    /// The elements of the active page's rows.
    /// </summary>
    public class LineFinder
    {
        private readonly Func<cxTreeList> _tree;

        public LineFinder(Func<cxTreeList> tree)
        {
            _tree = tree;
        }

        public void ForeachLine(Action<Element> action)
        {
            cxTreeList tree = _tree();
            if (tree == null)
                return;
            foreach (Element element in tree.AllNodes().Select(node => node.Tag as Element).Where(element => element != null).ToList())
                action(element);
        }
    }

    /// <summary>
    /// The active page's grid look: the vertical grid lines' colour and the rows' shading.
    /// </summary>
    public class SheetsLook
    {
        public GridLines VerticalGridLines { get; } = new GridLines();

        public SheetShading Shading { get; } = new SheetShading();
    }

    public class GridLines
    {
        public Color Color { get; set; }
    }

    public class SheetShading
    {
        public Color Colors { get; set; }
    }

    /// <summary>
    /// The active page's font: its family's name (宋体 without a page).
    /// </summary>
    public class SheetWork
    {
        private readonly Func<cxTreeList> _tree;

        public SheetWork(Func<cxTreeList> tree)
        {
            _tree = tree;
        }

        public string FontType
        {
            get
            {
                cxTreeList tree = _tree();
                return tree == null ? "宋体" : tree.Font.FontFamily.Name;
            }
        }
    }

    /// <summary>
    /// The window's caption of changes.
    /// </summary>
    public class AppViewCaption
    {
        public ChangeCaption GoldQdTLCaption { get; } = new ChangeCaption();
    }

    /// <summary>
    /// The changes named in a caption, in order.
    /// </summary>
    public class ChangeCaption
    {
        public List<string> Changes { get; } = new List<string>();

        public void AddChangeStr(string change)
        {
            Changes.Add(change);
        }
    }

    public static class DocumentWorkspaceLineExtensions
    {
        /// <summary>
        /// The first item tree of a page (a control and the controls in it); null when it has none.
        /// </summary>
        public static cxTreeList FirstTree(Control page)
        {
            if (page == null)
                return null;
            cxTreeList tree = page as cxTreeList;
            if (tree != null)
                return tree;
            foreach (Control child in page.Controls)
            {
                tree = FirstTree(child);
                if (tree != null)
                    return tree;
            }
            return null;
        }

        /// <summary>
        /// Each row of the workspace's active page (its Tag the tree's node).
        /// </summary>
        public static void ForeachRow(this IDocumentWorkspace workspace, Action<less.Controls.RaldaZa.Row> action)
        {
            less.Controls.RaldaZa.Rows.ForeachRow(workspace.DataSource, action);
        }
    }
}

namespace less.Controls.RaldaZa
{
    /// <summary>
    /// A row of a tree: its node (Tag); its font and colour go to the tree.
    /// </summary>
    public class Row
    {
        private readonly TreeListNode _node;

        public Row(TreeListNode node)
        {
            _node = node;
        }

        public object Tag
        {
            get { return _node; }
        }

        public Font Font
        {
            get { return _node.TreeList.Font; }
            set { _node.TreeList.Font = value; }
        }

        public Color ForeColor
        {
            get { return _node.TreeList.ForeColor; }
            set { _node.TreeList.ForeColor = value; }
        }
    }

    public static class Rows
    {
        /// <summary>
        /// Each row of the source (an item tree); another source has none.
        /// </summary>
        public static void ForeachRow(object dataSource, Action<Row> action)
        {
            global::RaldaZa.UIControl.cxTreeList tree = dataSource as global::RaldaZa.UIControl.cxTreeList;
            if (tree == null)
                return;
            foreach (TreeListNode node in tree.AllNodes().ToList())
                action(new Row(node));
        }
    }
}
