using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The bill and ration items of a catalog and of its sub-catalogs (GcCatalog.GetFbfxList), in tree order.
    /// </summary>
    public class FbfxList : List<XmItem>
    {
        public FbfxList(GcCatalog catalog)
        {
            Catalog = catalog;
            Add(catalog);
        }

        public GcCatalog Catalog { get; private set; }

        private void Add(GcCatalog catalog)
        {
            foreach (XmItem item in catalog.XmItems)
                AddWithChildren(item);
            foreach (GcCatalog child in catalog.Catalogs)
                Add(child);
        }

        private void AddWithChildren(XmItem item)
        {
            Add(item);
            if (item.XmItems != null)
                foreach (XmItem child in item.XmItems)
                    AddWithChildren(child);
        }

        /// <summary>
        /// The record of each item's 五支杆 classification (mark and rate); undoing them puts these values back.
        /// </summary>
        public List<IMemento> CreateMementoList()
        {
            return this.SelectMany(item => new IMemento[]
            {
                new ElementValueMemento(item, () => item.设置五支杆分类, value => item.设置五支杆分类 = (bool)value),
                new ElementValueMemento(item, () => item.FivePoleFl, value => item.FivePoleFl = (double)value)
            }).ToList();
        }
    }
}
