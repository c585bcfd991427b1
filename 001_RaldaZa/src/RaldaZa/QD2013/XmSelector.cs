using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Adds nothing; has all of XmSelectionHelper's behaviour under its own type.
    /// </summary>
    public class XmSelector : XmSelectionHelper
    {
        public XmSelector()
        {
        }

        /// <summary>
        /// A selector over the range of the given kind around sourceXmItem.
        /// </summary>
        public XmSelector(XmItem sourceXmItem, XmSelectionType selectionType)
            : this()
        {
            this.XmItem = sourceXmItem;
            this.SelectionType = selectionType;
        }

        /// <summary>
        /// The item the range is taken around.
        /// </summary>
        public XmItem SourceXmItem
        {
            get { return this.XmItem; }
        }

        /// <summary>
        /// The items of the range: for 当前项目 the source item and every item under it, for the
        /// wider kinds every item of the source item's document.
        /// </summary>
        public IEnumerable<XmItem> InRangeXmItems
        {
            get
            {
                if (this.XmItem == null)
                    return Enumerable.Empty<XmItem>();
                Document document = this.XmItem.Document;
                if (this.SelectionType == XmSelectionType.当前项目 || document == null)
                    return this.XmItem.GetAllXmList();
                return document.GetXmItems(true);
            }
        }

        /// <summary>
        /// Lets go of the items the selector was given.
        /// </summary>
        public void Dispose()
        {
            this.XmItem = null;
            this.CurXmItems = null;
        }

        // What the conversion dialogs (GrHsForm) ask of their selector: the workspace and the
        // items it was given, the item in hand, the bill items among them and a status line.

        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// The item the dialog works on (the focused bill item or ration).
        /// </summary>
        public XmItem XmItem { get; set; }

        /// <summary>
        /// The object that started the current step, kept so a step can put it back.
        /// </summary>
        public object Sender { get; set; }

        /// <summary>
        /// The status line the dialog shows; the last text set.
        /// </summary>
        public string Prompt { get; set; }

        public void Init(IDocumentWorkspace workspace, IEnumerable<XmItem> xmItems)
        {
            this.Workspace = workspace;
            this.Init(XmSelectionType.子目和独立项, null, xmItems);
            this.XmItem = xmItems == null ? null : xmItems.FirstOrDefault();
        }

        /// <summary>
        /// The items given to Init.
        /// </summary>
        public IEnumerable<XmItem> DataSource
        {
            get { return this.CurXmItems ?? Enumerable.Empty<XmItem>(); }
        }

        public bool HasItems
        {
            get { return this.DataSource.Any(); }
        }

        /// <summary>
        /// The item in hand when it is a bill item, else the first bill item given.
        /// </summary>
        public XmItem FirstQdItem
        {
            get
            {
                if (this.XmItem != null && IsBill(this.XmItem))
                    return this.XmItem;
                return this.DataSource.FirstOrDefault(IsBill);
            }
        }

        /// <summary>
        /// The bill items given, in their order, for a conversion run.
        /// </summary>
        public IEnumerable<XmItem> GetNextQdItems()
        {
            return this.DataSource.Where(IsBill).ToList();
        }

        /// <summary>
        /// A bill item: marked so, or of the bill kind (its code of 9 digits and more).
        /// </summary>
        private static bool IsBill(XmItem item)
        {
            return item.IsQd || item.ItemKind == XmItemKind.Qingdan;
        }

        /// <summary>
        /// Makes the item the one in hand again (after its conversion was taken back).
        /// </summary>
        public void CheckXmItem(XmItem xmItem)
        {
            this.XmItem = xmItem;
        }

        /// <summary>
        /// Shows the wait cursor until the returned object is disposed.
        /// </summary>
        public IDisposable WaitForm()
        {
            return new WaitCursorScope();
        }

        private sealed class WaitCursorScope : IDisposable
        {
            private readonly Cursor _cursor = Cursor.Current;

            public WaitCursorScope()
            {
                Cursor.Current = Cursors.WaitCursor;
            }

            public void Dispose()
            {
                Cursor.Current = _cursor;
            }
        }

        // What the automatic conversion's form (AutoHsForm) asks of its selector: the project it works on (QdData),
        // the tree of the project's catalogs it lists (CatalogTree, made anew by SetXmDataNewStatus) and the events
        // through which the form gives and takes a node's cell values.

        public event RaldaZa.UIControl.GetNodeValueEventHandler OnGetNodeValue;

        public event RaldaZa.UIControl.SetNodeValueEventHandler OnSetNodeValue;

        /// <summary>
        /// The project the selector lists (null until SetQdData).
        /// </summary>
        public Document QdData { get; private set; }

        public XmCatalogTree CatalogTree { get; } = new XmCatalogTree();

        public void SetQdData(Document document)
        {
            this.QdData = document;
        }

        /// <summary>
        /// Makes the catalog tree anew from the project: a node for the project and one under it for each catalog
        /// (unit), as the project holds them now.
        /// </summary>
        public void SetXmDataNewStatus()
        {
            this.CatalogTree.Nodes.Clear();
            if (this.QdData == null)
                return;
            Func<GcCatalog, XmNode> node = null;
            node = catalog =>
            {
                var made = new XmNode(this, catalog);
                foreach (GcCatalog child in catalog.Catalogs.Where(child => child != null && child != catalog))
                    made.Nodes.Add(node(child));
                return made;
            };
            this.CatalogTree.Nodes.Add(node(this.QdData));
        }

        /// <summary>
        /// A tree cell's value as the form gives it (null when no form answers).
        /// </summary>
        public object GetNodeValue(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            var e = new RaldaZa.UIControl.GetNodeValueEventArgs(node, column);
            if (this.OnGetNodeValue != null)
                this.OnGetNodeValue(this, e);
            return e.Value;
        }

        /// <summary>
        /// Hands a value typed in a tree cell to the form.
        /// </summary>
        public void SetNodeValue(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column, object value)
        {
            if (this.OnSetNodeValue != null)
                this.OnSetNodeValue(this, new RaldaZa.UIControl.SetNodeValueEventArgs(node, column) { Value = value });
        }

        /// <summary>
        /// Init with the one item given
        /// </summary>
        public void Init(IDocumentWorkspace workspace, XmItem xmItem)
        {
            this.Init(workspace, new[] { xmItem });
        }

        /// <summary>
        /// The catalog the chosen scope lies in: the one given, else the unit the active project shows.
        /// </summary>
        public GcCatalog GetCatalog()
        {
            var workspace = this.Workspace ?? MainFormDW.ActiveXmDW;
            return this.Catalog ?? (workspace == null ? null : workspace.ActiveCatalog);
        }
    }
}
