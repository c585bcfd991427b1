namespace RaldaZa.QD2013.根处理
{
    using System.Collections.Generic;
    using System.Linq;
    using RaldaZa.QD2013.Model;

    /// <summary>
    /// Walks the elements of a document or element tree.
    /// </summary>
    public class LocalNodeManager
    {
        /// <summary>
        /// Every element under the root (an element or a document), parents before their children, in
        /// their order: a catalog's tree of catalogs and bill items, or an element's children. The
        /// root itself is not included; a null root gives none.
        /// </summary>
        public IEnumerable<Element> GetElementsRecursively(object root)
        {
            HashSet<Element> seen = new HashSet<Element>();
            foreach (Element element in this.Walk(root as Element))
            {
                if (seen.Add(element))
                {
                    yield return element;
                }
            }
        }

        private IEnumerable<Element> Walk(Element element)
        {
            if (element == null)
            {
                yield break;
            }
            GcCatalog catalog = element as GcCatalog;
            if (catalog != null)
            {
                // A catalog's tree: each catalog below it, then that catalog's items with the items under them.
                List<Element> list = new List<Element>();
                catalog.ForEachCatalogs<GcCatalog>(c =>
                {
                    if (c != catalog)
                        list.Add(c);
                    if (c.XmItems != null)
                        list.AddRange(c.XmItems.Cast<XmItem>().SelectMany(x => x.AllItems()));
                }, true, false);
                foreach (Element x in list)
                {
                    yield return x;
                }
                yield break;
            }
            foreach (Element child in element.Children)
            {
                yield return child;
                foreach (Element x in this.Walk(child))
                {
                    yield return x;
                }
            }
        }
    }
}
