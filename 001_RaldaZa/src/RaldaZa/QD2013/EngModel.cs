using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The engineering model of a workspace's document as the bill windows read it: the document and its bill items.
    /// </summary>
    public class EngModel
    {
        public EngModel(Document document)
        {
            Document = document;
            Xm = new EngXmList(document);
        }

        public Document Document { get; private set; }

        /// <summary>
        /// The project's bill items.
        /// </summary>
        public EngXmList Xm { get; private set; }

        /// <summary>
        /// The sub-item work (分项工程) the catalog is or lies in; null above one.
        /// </summary>
        public Fxgc GetFxgcByXm(GcCatalog catalog)
        {
            return catalog as Fxgc ?? (catalog == null ? null : catalog.Ancestors.Find(x => x is Fxgc) as Fxgc);
        }

        /// <summary>
        /// The unit project (单位工程) the catalog is or lies in; null above one.
        /// </summary>
        public Dwgc GetDwgcByXm(GcCatalog catalog)
        {
            return catalog as Dwgc ?? (catalog == null ? null : catalog.Ancestors.Find(x => x is Dwgc) as Dwgc);
        }

        /// <summary>
        /// The single project (单项工程) the catalog is or lies in; null above one.
        /// </summary>
        public Dxgc GetDxgcByXm(GcCatalog catalog)
        {
            return catalog as Dxgc ?? (catalog == null ? null : catalog.Ancestors.Find(x => x is Dxgc) as Dxgc);
        }
    }

    /// <summary>
    /// The bill items of a project: the items of its catalogs, at every level of catalogs.
    /// </summary>
    public class EngXmList
    {
        private readonly Document _document;

        public EngXmList(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// The bill items the predicate holds for, catalog by catalog in tree order.
        /// </summary>
        public List<XmItem> FindAll(Predicate<XmItem> match)
        {
            var found = new List<XmItem>();
            if (_document != null)
                Collect(_document, match, found);
            return found;
        }

        private static void Collect(GcCatalog catalog, Predicate<XmItem> match, List<XmItem> found)
        {
            found.AddRange(catalog.XmItems.Cast<XmItem>().Where(item => match(item)));
            foreach (GcCatalog child in catalog.Catalogs)
                Collect(child, match, found);
        }

        /// <summary>
        /// Merges the bill items into the first: it takes the others' quantities (summed) and their rations (after
        /// its own), and the others leave their catalogs. One undo step puts everything back; fewer than two items
        /// merge nothing (null).
        /// </summary>
        public IHistoryMemento MergeXm(List<XmItem> items)
        {
            if (items == null || items.Count < 2)
                return null;
            XmItem first = items[0];
            var mementos = new List<IMemento>
            {
                new ElementPropsMemento2(first, new Dictionary<string, object> { { "SL", first.SL } }),
                first.XmItems.CreateMemento(),
            };
            var lists = new HashSet<XmList>();
            foreach (XmItem other in items.Skip(1))
            {
                XmList owner = OwnerList(other);
                if (lists.Add(owner))
                    mementos.Add(owner.CreateMemento());
                mementos.Add(other.XmItems.CreateMemento());
            }
            foreach (XmItem other in items.Skip(1))
            {
                first.SL += other.SL;
                foreach (XmItem de in other.XmItems.Cast<XmItem>().ToList())
                {
                    other.XmItems.Remove(de);
                    first.XmItems.Add(de);
                }
                OwnerList(other).Remove(other);
            }
            return new ElementHistoryMementoGroup("清单合并", mementos);
        }

        /// <summary>
        /// The list the item stands in: its catalog's items, or its parent item's.
        /// </summary>
        private static XmList OwnerList(XmItem item)
        {
            var catalog = item.Parent as GcCatalog;
            return catalog != null ? catalog.XmItems : ((XmItem)item.Parent).XmItems;
        }
    }
}
