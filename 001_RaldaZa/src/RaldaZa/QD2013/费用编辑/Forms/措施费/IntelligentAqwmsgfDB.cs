/*
 * Gives the 安全文明措施费 lock its view of the workspace, its options per workspace, the catalog rows it
 * shows in a tree, and fee totals read from each catalog's fee lines. LockFeeView sorts the active
 * catalog into a FeeItemType and finds its unit work. IntelligentAqwmsgfDB stores two option flags
 * per workspace in a static dictionary, lists catalogs filtered by code prefix, and binds them to
 * a TreeList whose nodes carry their catalog in Tag. LockAqwmsgfExtensions sums fee-line fields
 * over a catalog and attaches extra named values to catalogs. BindCatalogs nests a node only when
 * its parent's node was added earlier, so rows must come parent first, as GetCatalogRows gives
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.费用编辑.Forms.措施费
{
    /// <summary>Kind of the catalog the 安全文明措施费 lock works on.</summary>
    public enum FeeItemType { 工程项目, 单项工程, 单位工程, 其他项目文件夹 }

    /// <summary>
    /// The workspace as the 安全文明措施费 lock sees it: the kind of the active catalog, its unit work, and whether fees
    /// are based on the main catalog.
    /// </summary>
    public class LockFeeView
    {
        private readonly IDocumentWorkspace _workspace;

        public LockFeeView(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public FeeItemType FeeItemType
        {
            get
            {
                // Both Dwgc and Fxgc count as unit work and Dxgc as a single project. Anything
                // else, including no active catalog (null), falls through to 工程项目.
                GcCatalog active = _workspace.ActiveCatalog;
                if (active is Dwgc || active is Fxgc) return FeeItemType.单位工程;
                if (active is Dxgc) return FeeItemType.单项工程;
                return FeeItemType.工程项目;
            }
        }

        /// <summary>The unit work of the active catalog (itself, or the one above it); null above the unit level.</summary>
        public GcCatalog UnitOfProject
        {
            get
            {
                // A Dwgc is its own unit work. For null there is none, and for anything else this
                // is the nearest Dwgc above it, or null when none is above (for example a Dxgc or
                // the project).
                GcCatalog active = _workspace.ActiveCatalog;
                if (active is Dwgc) return active;
                return active == null ? null : active.FindAbove<Dwgc>();
            }
        }

        public bool UseJbrgBaseOnMainCatalog { get { return false; } }
    }

    /// <summary>Reader of the program's settings named by key.</summary>
    public static class TestLengthInfo
    {
        /// <summary>The program's global path (its data folder), whatever the key.</summary>
        public static string GlobalPath(string key)
        {
            // Every key gives the application's base directory.
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    /// <summary>The lock's options, catalog rows and fee-rate steps.</summary>
    public static class IntelligentAqwmsgfDB
    {
        /// <summary>
        /// Keyed by workspace instance. Index 0 holds lockClWhenMinus and index 1 holds
        /// useKzjFlWhenLower, in the order SaveOptions writes them. Only this class touches the
        /// dictionary, and nothing here removes an entry.
        /// </summary>
        private static readonly Dictionary<IDocumentWorkspace, bool[]> _options = new Dictionary<IDocumentWorkspace, bool[]>();

        public static bool GetUseKzjFlWhenLower(IDocumentWorkspace workspace)
        {
            // A workspace that never saved options reads false.
            bool[] o; return _options.TryGetValue(workspace, out o) && o[1];
        }

        public static bool GetLockClWhenMinus(IDocumentWorkspace workspace)
        {
            bool[] o; return _options.TryGetValue(workspace, out o) && o[0];
        }

        public static bool SaveOptions(bool lockClWhenMinus, bool useKzjFlWhenLower, IDocumentWorkspace workspace, Document document)
        {
            // The array order must match the two getters above. Saving again replaces the earlier
            // pair.
            _options[workspace] = new[] { lockClWhenMinus, useKzjFlWhenLower };
            return true;
        }

        /// <summary>A factor read as a number; 0 when the text is not one.</summary>
        public static double ToFactor(string text)
        {
            double value;
            // The text is parsed with the current culture: "1.5" gives 1.5, while "abc", empty
            // text or null give 0.
            return double.TryParse(text, out value) ? value : 0;
        }

        /// <summary>The catalogs of the document's first single project whose code starts with codeFilter, in document order.</summary>
        public static List<GcCatalog> GetCatalogRows(Document document, string codeFilter)
        {
            var rows = new List<GcCatalog>();
            // Only the first catalog of the document is listed, together with everything under it.
            GcCatalog project = document.Catalogs.FirstOrDefault();
            if (project == null) return rows;
            rows.Add(project);
            project.ForEachDescendants(c => rows.Add(c));
            // Filtering runs after collecting. A null or empty filter keeps every row, and a null
            // BH counts as empty. With filter "01", BH "0102" is kept and "1001" is dropped. A
            // kept child whose parent was dropped still appears, and BindCatalogs then places it
            // at the root.
            return rows.Where(c => string.IsNullOrEmpty(codeFilter) || (c.BH ?? string.Empty).StartsWith(codeFilter)).ToList();
        }

        /// <summary>Shows the catalogs as a tree, each node holding its catalog (Tag) under the node of the catalog above it.</summary>
        public static void BindCatalogs(TreeList list, List<GcCatalog> rows)
        {
            // Old nodes are cleared first, so binding twice does not duplicate the tree.
            list.ClearNodes();
            var nodes = new Dictionary<GcCatalog, TreeListNode>();
            foreach (GcCatalog catalog in rows)
            {
                TreeListNode parent;
                GcCatalog above = catalog.Parent as GcCatalog;
                // When the catalog above has no node yet (it was filtered out or comes later),
                // parent stays null.
                nodes.TryGetValue(above ?? catalog, out parent);
                // A catalog with no GcCatalog parent, or whose parent has no node, is appended at
                // the root.
                TreeListNode node = list.AppendNode(new object[] { catalog.Name }, above == null ? null : parent);
                // Tag lets ForEachCatalogNode, SetNodeProperty and GetList get the catalog back
                // from the node.
                node.Tag = catalog;
                nodes[catalog] = node;
            }
        }

        public static bool HasSteelContentAdjusted(Document document)
        {
            return false;
        }

        /// <summary>A lock value is accepted when it is a number.</summary>
        public static bool CheckLockFl(TreeListNode node)
        {
            double value;
            object v = node.GetNodeValue("LockFl");
            // A null cell is rejected. "0.5" is accepted, while "" or "x" are not.
            return v != null && double.TryParse(v.ToString(), out value);
        }

        public static IMemento CreateFieldMemento(string bh, string field, string value, TreeListNode node)
        {
            Element element = node.Tag as Element;
            // The memento comes from the element in the node's Tag. It is null when Tag is not an
            // Element.
            return element == null ? null : element.CreateMemento();
        }

        public static bool IsRuleClWhenMinus(GcCatalog catalog)
        {
            return false;
        }

        public static void SetFl(FyItem item, int column, double fl)
        {
            // The rate is written straight onto FL.
            item.FL = fl;
        }

        public static void ResetFl(FyItem item, bool isZero, bool keep, int column)
        {
        }

        public static void ClearFl(FyItem item, int column)
        {
            item.FL = 0;
        }

        /// <summary>Runs action for node and every node under it whose row is a catalog.</summary>
        public static void ForEachCatalogNode(TreeListNode node, Action<TreeListNode, GcCatalog> action)
        {
            // The walk is depth-first, a node before its children. A node without a catalog in Tag
            // is not passed to action, but its children are still visited.
            if (node == null) return;
            GcCatalog catalog = node.Tag as GcCatalog;
            if (catalog != null) action(node, catalog);
            // The children are copied with ToList before recursing, so action may add or remove
            // children of this node without breaking the loop.
            foreach (TreeListNode child in node.Nodes.Cast<TreeListNode>().ToList()) ForEachCatalogNode(child, action);
        }

        public static void SetNodeProperty(IDocumentWorkspace workspace, TreeListNode node, string name, string value)
        {
            GcCatalog catalog = node == null ? null : node.Tag as GcCatalog;
            // The value goes into the catalog's property table through AddProperty, not onto the
            // node. A repeated name overwrites, and nodes without a catalog are ignored.
            if (catalog != null) catalog.AddProperty<string>(name, value);
        }

        public static string GetSpecialtyCode(Document document)
        {
            return null;
        }
    }

    /// <summary>The fee values of catalogs and fee lines the lock reads, from the built fee model.</summary>
    public static class LockAqwmsgfExtensions
    {
        public static T FindAbove<T>(this Element element) where T : GcCatalog
        {
            // The search starts at the parent, so the element itself never matches. It returns the
            // nearest ancestor of type T, or null at the top.
            for (Element p = element.Parent; p != null; p = p.Parent) if (p is T) return (T)p;
            return null;
        }

        public static void DestroyFixedNodes(this TreeList list)
        {
            list.ClearNodes();
        }

        public static List<GcCatalog> GetProjectList(this Document document)
        {
            // Cast throws InvalidCastException if any catalog is not a GcCatalog.
            return document.Catalogs.Cast<GcCatalog>().ToList();
        }

        public static void RefreshFYItemObserver(this Document document, Action action, string name = null)
        {
            // The action runs at once on the calling thread.
            action();
        }

        public static void SetDocModify(this Document document)
        {
            document.DirtyFlags.DocDataChanged = true;
        }

        public static void ForEachCatalog(this Document document, long ident, Action<GcCatalog> action)
        {
            // Action runs on each catalog whose CatalogIdent matches, then on every catalog below
            // it whatever their ident.
            document.ForEachDescendants(c => { if (c.CatalogIdent == ident) { action(c); c.ForEachDescendants(action); } });
        }

        /// <summary>The catalog's fee lines; none when it has no fee table.</summary>
        static IEnumerable<FyItem> Items(GcCatalog catalog)
        {
            // A catalog whose FyItems is null yields no lines, so every Sum-based total below is 0
            // for it.
            return catalog.FyItems == null ? Enumerable.Empty<FyItem>() : catalog.FyItems.Cast<FyItem>();
        }

        static double Sum(GcCatalog catalog, Func<FyItem, double> value)
        {
            return Items(catalog).Sum(value);
        }

        public static bool GetIsClFyItem(this GcCatalog catalog) { return false; }
        /// <summary>
        /// Matching is by name containing 安全文明, and a null name counts as empty.
        /// </summary>
        public static bool GetIsAqwmsgfItem(this GcCatalog catalog) { return (catalog.Name ?? "").Contains("安全文明"); }
        public static double GetGCFL(this GcCatalog catalog, bool useMain) { return Sum(catalog, f => f.GCLFL); }
        /// <summary>
        /// Per line this is GCLFL + JSZC + QTGF, summed. Lines (100, 20, 5) and (50, 0, 5) give 125
        /// + 55 = 180.
        /// </summary>
        public static double GetWGGCLFYHJ(this GcCatalog catalog, bool useMain) { return Sum(catalog, f => f.GCLFL + f.JSZC + f.QTGF); }
        public static double GetAQWMJF(this GcCatalog catalog, bool useMain) { return Sum(catalog, f => f.AQWMJF); }
        public static double GetJe(this GcCatalog catalog, bool useMain = false) { return Sum(catalog, f => f.TotalPrice); }
        /// <summary>
        /// This gives the same total as GetJe, the sum of TotalPrice over the lines.
        /// </summary>
        public static double GetNewJE(this GcCatalog catalog, bool useMain) { return catalog.GetJe(useMain); }
        public static List<FyItem> GetCacheItems(this GcCatalog catalog) { return Items(catalog).ToList(); }
        public static List<FyItem> GetFYItems(this GcCatalog catalog) { return catalog.GetCacheItems(); }
        /// <summary>
        /// This is the nearest Dxgc above, or the catalog itself when there is none.
        /// </summary>
        public static GcCatalog GetProject(this GcCatalog catalog) { return catalog.FindAbove<Dxgc>() ?? catalog; }
        public static void AddMemento(this GcCatalog catalog, IMemento memento) { }
        /// <summary>
        /// Both rate and the result are 0.
        /// </summary>
        public static double GetDGFL(this GcCatalog catalog, double fl, out double rate, bool gf = false) { rate = 0; return 0; }
        public static List<JsDbRow> GetJsDbCache(this GcCatalog catalog) { return new List<JsDbRow>(); }

        public static double GetAQWMJF(this FyItem f, bool useMain) { return f.AQWMJF; }
        public static double GetGCLFY(this FyItem f, bool useMain) { return f.GCLFL; }
        public static double GetJSCJ(this FyItem f, bool useMain) { return f.JSJC; }
        public static double GetJSZC(this FyItem f, bool useMain) { return f.JSZC; }
        public static double GetSJAQWMJF(this FyItem f, bool useMain) { return f.SJAQWMJF; }
        public static double GetSJGCLFY(this FyItem f, bool useMain) { return f.SJGCLFL; }
        public static double GetSJQTGF(this FyItem f, bool useMain) { return f.SJQTGF; }
        public static double GetSJJSZC(this FyItem f, bool useMain) { return f.SJJSZC; }
        public static double GetSJJSCJ(this FyItem f, bool useMain) { return f.SJJSCJ; }
        public static double GetQTGF(this FyItem f, bool useMain) { return f.QTGF; }
        public static void RevokeMemento(this FyItem f, IMemento memento) { }
        /// <summary>A fee line's value by field name (CODE: its code).</summary>
        public static object GetNodeValue(this FyItem f, string field)
        {
            // "CODE" is matched in any case. Other names must match a public property name
            // exactly, e.g. "FL" gives the boxed FL. An unknown name gives null.
            if (string.Equals(field, "CODE", StringComparison.OrdinalIgnoreCase)) return f.Code;
            var p = f.GetType().GetProperty(field);
            return p == null ? null : p.GetValue(f, null);
        }

        /// <summary>
        /// ConditionalWeakTable keys by reference and does not keep a catalog alive. Its values
        /// disappear once the catalog is collected.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GcCatalog, Dictionary<string, object>> _properties =
            new System.Runtime.CompilerServices.ConditionalWeakTable<GcCatalog, Dictionary<string, object>>();

        /// <summary>Keeps a named value on the catalog while it lives.</summary>
        public static void AddProperty<T>(this GcCatalog catalog, string name, T value)
        {
            // The dictionary is created on the first use for a catalog. A repeated name overwrites
            // the old value, whatever its T.
            _properties.GetOrCreateValue(catalog)[name] = value;
        }
        public static void AcceptMemento(this FyItem f, IMemento memento) { }
        /// <summary>
        /// A node without a catalog in Tag gives a new empty list.
        /// </summary>
        public static List<FyItem> GetList(this TreeListNode node) { GcCatalog c = node.Tag as GcCatalog; return c == null ? new List<FyItem>() : c.GetCacheItems(); }
    }

    /// <summary>A quantity row of a material fee (MCFYBM: the fee code, ZMCFYGCL: its quantity).</summary>
    public class JsDbRow
    {
        public string MCFYBM { get; set; }
        public double ZMCFYGCL { get; set; }
    }
}
