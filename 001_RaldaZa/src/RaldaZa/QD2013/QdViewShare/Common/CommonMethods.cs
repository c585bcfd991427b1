using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    /// <summary>
    /// 单价分析: a material's price from its composition (its 半成品 items).
    /// </summary>
    public static class CommonMethods
    {
        private static IEnumerable<HLItem> Composition(HLItem item)
        {
            return item == null || item.BcpItems == null ? Enumerable.Empty<HLItem>() : item.BcpItems.Cast<HLItem>();
        }

        /// <summary>
        /// The item's price from its composition: each part's price by its quantity; an item with no
        /// composition keeps its own price.
        /// </summary>
        public static double CalFxPrice(Document document, HLItem item, GcCatalog catalog)
        {
            var parts = Composition(item).ToList();
            if (parts.Count == 0)
                return item == null ? 0.0 : item.DJ;
            return parts.Sum(part => part.DJ * part.SL);
        }

        /// <summary>
        /// The value rounded to the digits of a price (kind 1) or of an amount.
        /// </summary>
        public static double GetNumberByDigit(double value, Document document, int kind)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// How the item's price is made: "price×quantity" of each part joined by "+", or its price.
        /// </summary>
        public static string GetHLItemDjCalFormulas(HLItem item)
        {
            var parts = Composition(item).ToList();
            if (parts.Count == 0)
                return item == null ? string.Empty : item.DJ.ToString();
            return string.Join("+", parts.Select(part => part.DJ + "×" + part.SL));
        }
    }

    public static partial class FxgcHelper
    {
        /// <summary>
        /// Rates the item: its price is its composition's (the parts added to it and its 半成品 items).
        /// </summary>
        public static void DoARating(HLItem item)
        {
            double price = 0.0;
            foreach (RaldaZa.QD2013.Model.HYGL.PriceRow row in item.SubItems)
                price += row.Item.DJ * (row.Item.SL == 0 ? 1 : row.Item.SL);
            item.Da = price;
        }

        /// <summary>
        /// Builds the price tree of the elements' items the filter takes (a bill item's lines too).
        /// </summary>
        public static void DoBuildTree(HlNodeFilter filter, Document document, IEnumerable<Element> elements, HlTreeNode parent)
        {
            if (elements == null)
                return;
            foreach (Element element in elements)
            {
                IEnumerable<HLItem> items = element is XmItem ? ((XmItem)element).HLItems.Cast<HLItem>() : new[] { element as HLItem };
                foreach (HLItem item in items.Where(i => i != null && (filter == null || filter.IsMatch(i))))
                {
                    HlTreeNode node = item.ToTreeNode();
                    if (parent != null)
                        parent.Nodes.Add(node);
                }
            }
        }
    }

    public static partial class FxgcHelper
    {
        /// <summary>
        /// Shows the catalog and the catalogs under it in the tree (under its first node, else at its top), each
        /// node tagged with its catalog; check: the nodes come checked; expand: they show expanded. level: the
        /// depth the catalog is at.
        /// </summary>
        public static void ShowProgress(TreeView tree, GcCatalog catalog, int level, bool check, bool expand)
        {
            if (tree == null || catalog == null)
                return;
            TreeNodeCollection under = tree.Nodes.Count > 0 ? tree.Nodes[0].Nodes : tree.Nodes;
            AddCatalogNode(under, catalog, check, expand);
            if (expand && tree.Nodes.Count > 0)
                tree.Nodes[0].Expand();
        }

        private static void AddCatalogNode(TreeNodeCollection nodes, GcCatalog catalog, bool check, bool expand)
        {
            var node = new HlTreeNode(catalog.Name) { Tag = catalog, Checked = check };
            nodes.Add(node);
            foreach (GcCatalog child in catalog.Catalogs.Cast<GcCatalog>())
                AddCatalogNode(node.Nodes, child, check, expand);
            if (expand)
                node.Expand();
        }
    }

    /// <summary>
    /// 换算方案 work of a document.
    /// </summary>
    public class HCFAManageProxy
    {
        private readonly Document _document;

        public HCFAManageProxy(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// Takes the scheme's changed numbers: the document is calculated anew.
        /// </summary>
        public void HCFAConfirm()
        {
            if (_document != null)
                _document.SetCalcState(false);
        }
    }
}
