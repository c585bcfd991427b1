using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    /// <summary>
    /// Sets a catalog's fee-taking rows (its 取费 rows) from a list of rows.
    /// </summary>
    public class FyxBuilder
    {
        protected readonly Document Document;
        protected readonly GcCatalog Catalog;

        public FyxBuilder(Document document, GcCatalog catalog)
        {
            Document = document;
            Catalog = catalog;
        }

        /// <summary>
        /// The catalog's rows become the list's rows but the excluded ones (a row of another catalog comes as a copy).
        /// </summary>
        public void DoFy(FyList list, List<FyItem> excluded)
        {
            FyList rows = Catalog == null ? null : Catalog.FyItems;
            if (rows == null || list == null)
                return;
            List<FyItem> kept = list.Cast<FyItem>().Where(item => item != null && (excluded == null || !excluded.Contains(item))).ToList();
            bool own = ReferenceEquals(rows, list);
            rows.Clear();
            foreach (FyItem item in kept)
                rows.Add(own ? item : (FyItem)item.Clone());
            Changed(Document, Catalog);
        }

        /// <summary>
        /// 使用全部费用项: the catalog takes all the project's fee-taking rows (their rates; a code it lacks is added),
        /// and its items and those of the catalogs under it are to be calculated anew.
        /// </summary>
        public void FyAll()
        {
            if (Catalog == null)
                return;
            FyList projectRows = Document == null ? null : Document.FyItems;
            if (projectRows != null && !ReferenceEquals(projectRows, Catalog.FyItems))
                TakeRates(Document, Catalog, projectRows.Cast<FyItem>(), true);
            Changed(Document, Catalog);
        }

        /// <summary>
        /// The catalog's rows of the codes the items have take the items' rates (FLBL); withAdd: a code the
        /// catalog lacks is added as a copy of the item.
        /// </summary>
        internal static void TakeRates(Document document, GcCatalog catalog, IEnumerable<FyItem> items, bool withAdd)
        {
            FyList rows = catalog == null ? null : catalog.FyItems;
            if (rows == null || items == null)
                return;
            foreach (FyItem item in items.Where(i => i != null).ToList())
            {
                FyItem row = rows.Cast<FyItem>().FirstOrDefault(r => r.BH == item.BH);
                if (row == item)
                    continue;
                if (row != null)
                    row.FLBL = item.FLBL;
                else if (withAdd)
                    rows.Add((FyItem)item.Clone());
            }
            Changed(document, catalog);
        }

        internal static void Changed(Document document, GcCatalog catalog)
        {
            catalog.SetCalcedFalse(true);
            if (document != null)
                document.DirtyFlags.Dirty = true;
        }
    }

    /// <summary>
    /// Sets the bill fee rows of a catalog: they take the rates of the rows of the same code.
    /// </summary>
    public class ClFyxBuilder : FyxBuilder
    {
        public ClFyxBuilder(Document document, GcCatalog catalog)
            : base(document, catalog)
        {
        }

        public void DoClFy(FyList items)
        {
            TakeRates(Document, Catalog, items == null ? null : items.Cast<FyItem>(), false);
        }
    }

    /// <summary>
    /// The filters of a fee tree, with each one's setting.
    /// </summary>
    public class DoNodeConfig : Dictionary<HlNodeFilter, object>
    {
    }

    /// <summary>
    /// The node filters registered for a fee tree.
    /// </summary>
    public static class DataServiceDoNodeModeReg
    {
        /// <summary>
        /// No filter is registered: the tree takes every node.
        /// </summary>
        public static DoNodeConfig GetNodeConfig(HlTreeNode root)
        {
            return new DoNodeConfig();
        }
    }

    public static class NodeHelper
    {
        /// <summary>
        /// Starts a fee tree in nodes: they are cleared and hold one root (工程), which is returned.
        /// </summary>
        public static HlTreeNode BuilderFyTree(TreeNodeCollection nodes)
        {
            nodes.Clear();
            var root = new HlTreeNode("工程");
            nodes.Add(root);
            return root;
        }
    }

    /// <summary>
    /// The name a fee grid's rows carry as their tag.
    /// </summary>
    public static class GridForm
    {
        public const string FyItemTag = "FyItem";
    }
}
