using System;
using System.Collections;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Enumerates the catalogs below a catalog (not the catalog itself), depth first: each
    /// catalog before its children, children in list order. The tree is read when the
    /// enumeration starts (and again on Reset).
    /// </summary>
    public class CatalogTreeEnumerator : IEnumerator<GcCatalog>
    {
        private readonly GcCatalog root;
        private List<GcCatalog> items;
        private int index = -1;

        public CatalogTreeEnumerator(GcCatalog root)
        {
            this.root = root;
        }

        /// <summary>
        /// The catalogs below catalog, depth first.
        /// </summary>
        internal static List<GcCatalog> Descendants(GcCatalog catalog)
        {
            var result = new List<GcCatalog>();
            AddChildren(catalog, result);
            return result;
        }

        private static void AddChildren(GcCatalog catalog, List<GcCatalog> result)
        {
            IGcCatalogList children = catalog == null ? null : catalog.GetCatalogs();
            if (children == null)
            {
                return;
            }
            for (int i = 0; i < children.Count; i++)
            {
                GcCatalog child = children[i];
                if (child == null)
                {
                    continue;
                }
                result.Add(child);
                AddChildren(child, result);
            }
        }

        public GcCatalog Current
        {
            get { return this.items[this.index]; }
        }

        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        public bool MoveNext()
        {
            if (this.items == null)
            {
                this.items = Descendants(this.root);
            }
            this.index++;
            return this.index < this.items.Count;
        }

        public void Reset()
        {
            this.items = null;
            this.index = -1;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Enumerates the catalogs of type T below a catalog, in the order of CatalogTreeEnumerator.
    /// </summary>
    public class TypedCatalogTreeEnumerator<T> : IEnumerator<T> where T : GcCatalog
    {
        private readonly CatalogTreeEnumerator inner;

        public TypedCatalogTreeEnumerator(GcCatalog root)
        {
            this.inner = new CatalogTreeEnumerator(root);
        }

        public T Current
        {
            get { return (T)this.inner.Current; }
        }

        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        public bool MoveNext()
        {
            while (this.inner.MoveNext())
            {
                if (this.inner.Current is T)
                {
                    return true;
                }
            }
            return false;
        }

        public void Reset()
        {
            this.inner.Reset();
        }

        public void Dispose()
        {
            this.inner.Dispose();
        }
    }

    /// <summary>
    /// Hands an enumeration of a catalog tree on as it is, so that a catalog can give it out as
    /// its own typed enumerator.
    /// </summary>
    public class TreeTypedEnumeratorWrapper<T> : IEnumerator<T>
    {
        private readonly IEnumerator<T> inner;

        public TreeTypedEnumeratorWrapper(IEnumerator<T> inner)
        {
            this.inner = inner;
        }

        public T Current
        {
            get { return this.inner.Current; }
        }

        object IEnumerator.Current
        {
            get { return this.inner.Current; }
        }

        public bool MoveNext()
        {
            return this.inner.MoveNext();
        }

        public void Reset()
        {
            this.inner.Reset();
        }

        public void Dispose()
        {
            this.inner.Dispose();
        }
    }

    /// <summary>
    /// A catalog's default enumeration (through IEnumerable): its direct child catalogs, in
    /// list order.
    /// </summary>
    public class BuiltInCategoryEnumerator : IEnumerator
    {
        private readonly GcCatalog catalog;
        private int index = -1;

        public BuiltInCategoryEnumerator(GcCatalog catalog)
        {
            this.catalog = catalog;
        }

        private IGcCatalogList Children
        {
            get { return this.catalog == null ? null : this.catalog.GetCatalogs(); }
        }

        public object Current
        {
            get { return this.Children[this.index]; }
        }

        public bool MoveNext()
        {
            IGcCatalogList children = this.Children;
            this.index++;
            return children != null && this.index < children.Count;
        }

        public void Reset()
        {
            this.index = -1;
        }
    }
}
