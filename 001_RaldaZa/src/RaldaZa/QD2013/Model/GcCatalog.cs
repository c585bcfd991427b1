/*
 * Holds a catalog tree node whose children are of type T, and rolls their fee totals up into this
 * node. Children live in Catalogs, which is created on first read and owned by this catalog. Add
 * and Insert put new children there, and NewItem builds a child that carries this catalog's
 * Document and LX and gets an id from a count of Fb and Bfb descendants. UpdateJe,
 * GetAllItemsCount and ExistCatalog work from the typed enumerator or ForEachDescendants rather
 * than from the list directly. JgArgs gathers the two price databases for a catalog and chooses,
 * for each material item, between the Ly lookup and the plain lookup.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 表示工程目录信息的类。
    /// </summary>
    /// <remarks> 
    /// 工程目录中含有一个子目录链表，称为<see cref="Catalogs"/>。 
    /// </remarks> 
    [Serializable()]
    [Category(BuiltInCategory.OST_GcCategory, ElementType.GcCatalog)]
    public class GcCatalog<T> : GcCatalog, IEnumerable<T> where T : GcCatalog, new()
    {
        private CatalogList<T> _catalogs;
        /// <summary>
        /// Kept apart from _catalogs, and its getter creates it with no owner passed, unlike
        /// Catalogs, which passes this catalog.
        /// </summary>
        private CatalogList<T> _origcsCatalogs;

        /// <summary>
        /// <see cref="GcCatalog"/>的实例初始化。
        /// </summary> 
        public GcCatalog()
            : base()
        { }

        /// <summary> 
        /// 获取工程目录的子目录链表对象。 
        /// </summary> 
        [TreeInternalNode]
        public new CatalogList<T> Catalogs
        {
            get
            {
                // Created on first read, owned by this catalog, so the getter never returns null. If
                // null is assigned, the next read replaces it with an empty list.
                if (_catalogs == null)
                    _catalogs = new CatalogList<T>(this);
                return _catalogs;
            }
            set
            {
                _catalogs = value;
                // The list's owner is this catalog, so a child's Parent (and Document) is found through it.
                if (value != null)
                    value.SetOwner(this);
            }
        }

        public CatalogList<T> OriCsCatalogs
        {
            get
            {
                if(_origcsCatalogs == null)
                    _origcsCatalogs = new CatalogList<T>();
                return _origcsCatalogs;
            }
            set
            {
                _origcsCatalogs = value;
            }
        }

        /// <summary>
        /// Replaces JE and the six fee fields with sums over every T the typed enumerator yields.
        /// For example, two children with JE 100 and 250 give JE 350. With no children it returns
        /// early and leaves the earlier values as they were.
        /// </summary>
        public override void UpdateJe()
        {
            if (Catalogs.Count == 0)
                return;
            double total = 0, lwF = 0, rgF = 0, zcF = 0, jxF = 0, sbF = 0, zjF = 0;
            foreach (T catalog in this)
            {
                total += catalog.JE;
                lwF += catalog.Lwfy;
                rgF += catalog.Rgfy;
                zcF += catalog.Zcfy;
                jxF += catalog.Jxfy;
                sbF += catalog.Sbfy;
                zjF += catalog.Zjfy;
            }

            JE = total;
            Lwfy = lwF;
            Rgfy = rgF;
            Zcfy = zcF;
            Jxfy = jxF;
            Sbfy = sbF;
            Zjfy = zjF;
        }

        /// <summary> 
        /// 获取当前当前工程目录对应的类型。 
        /// </summary> 
        /// <returns>工程目录类型。</returns> 
        public override Type GetItemType()
        {
            return typeof(T);
        }

        /// <summary>
        /// Untyped walk built from CatalogTreeEnumerator, while GetEnumerator below gives the typed
        /// T sequence that foreach over this catalog uses.
        /// </summary>
        protected override IEnumerator<GcCatalog> GetEnumerator1()
        {
            return new CatalogTreeEnumerator(this);
        }

        protected override IEnumerator GetDefalutEnumerator()
        {
            return new BuiltInCategoryEnumerator(this);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new TreeTypedEnumeratorWrapper<T>(new TypedCatalogTreeEnumerator<T>(this));
        }
        /// <summary>
        /// Adds one for each node ForEachDescendants visits, so it returns 0 when none is visited.
        /// </summary>
        public int GetAllItemsCount()
        {
            int count = 0;
            this.ForEachDescendants(p =>
            {
                count++;
            });
            return count;
        }
        /// <summary>
        /// Matching uses Equals on each node Exists visits, so the result follows T's equality, and
        /// true is passed to Exists unchanged.
        /// </summary>
        public bool ExistCatalog(Object catalog)
        {
            return this.Exists(p =>
            {
                return p.Equals(catalog);
            }, true);
        }

        /// <summary>
        /// 获取子目录链表对象。
        /// </summary>
        /// <returns>子目录链表。</returns>
        public override IGcCatalogList GetCatalogs()
        {
            return Catalogs;
        }

        public override GcCatalog Add()
        {
            // Appends by inserting at Count, so it returns null in the same cases Insert does.
            return Insert(Catalogs.Count);
        }

        public override GcCatalog Insert(int index)
        {
            // With no Document or with a negative index, no item is made and null is returned. An
            // index above Count is not checked here and goes straight to Catalogs.Insert.
            if (this.Document == null || index < 0)
                return null;
            var item = NewItem();
            this.Catalogs.Insert(index, item);
            // GList.Insert raises no OnItemAdded: the catalog is owned by its list here, as one
            // added by Add(catalog) is, so its parent is this catalog and undo finds its place.
            item.SetOwner(this.Catalogs);
            return item;
        }

        public override void Add(GcCatalog catalog)
        {
            // The cast throws InvalidCastException when catalog is not a T.
            this.Catalogs.Add((T)catalog);
        }

        /// <summary>
        /// Counts descendants whose LX is Fb or Bfb and uses 10000 + count + 1 as the base index,
        /// so two such descendants give 10003. The item is not added to Catalogs here, so two calls
        /// with no insert between them get the same base index.
        /// </summary>
        public new T NewItem()
        {
            var catalogT = new T();
            var count = 0;
            if (Catalogs != null && Catalogs.Count > 0)
            {
                this.ForEachDescendants(p =>
                {
                    if (p.LX == CatalogType.Fb || p.LX == CatalogType.Bfb)
                        count++;
                });
            }
            // Gives the child this catalog's Document and LX through ChangeOwner before its id is
            // set.
            catalogT.ChangeDocument(Document, DocumentChange.ChangeOwner, LX);
            catalogT.SetIdByBaseIndex(10000 + count + 1);
            return catalogT;
        }

        /// <summary>
        /// Same steps as NewItem(), but name is also passed on to SetIdByBaseIndex.
        /// </summary>
        public T NewItem(string name)
        {
            var catalogT = new T();
            var count = 0;
            if (Catalogs != null && Catalogs.Count > 0)
            {
                this.ForEachDescendants(p =>
                {
                    if (p.LX == CatalogType.Fb || p.LX == CatalogType.Bfb)
                        count++;
                });
            }
            catalogT.ChangeDocument(Document, DocumentChange.ChangeOwner, LX);
            catalogT.SetIdByBaseIndex(10000 + count + 1, name);
            return catalogT;
        }
    }

    /// <summary>
    /// Holds the Xxj and Jx price databases for one catalog, plus the flags that choose the lookup
    /// path for each material item.
    /// </summary>
    public class JgArgs
    {
        public JgFileDb XxjDb;
        public JgFileDb JxDb;

        public bool IsLyXxj;
        public bool IsBcCl;        
        public bool IsOnlyApplyLastestClxxj;                

        public JgArgs()
        {

        }

        /// <summary>
        /// Order matters here. HasLyXxj sets IsLyXxj first, then IsBcCl is forced to false whenever
        /// IsLyXxj is true, and both flags go into GetXxjJgFileDb.
        /// </summary>
        public JgArgs(GcCatalog catalog, bool isBcCl = false, bool isOnlyApplyLastestClxxj = false)
        {
            IsLyXxj = false;
            HasLyXxj(catalog);
            IsBcCl = IsLyXxj ? false : isBcCl;
            XxjDb = catalog.GetXxjJgFileDb(Xlib.JgXxjDbFilePath, IsLyXxj, IsBcCl, isOnlyApplyLastestClxxj);

            JxDb = catalog.GetJxTbJgFileDb();
        }

        /// <summary>
        /// When IsLyXxj is set, every ClItem takes the Ly lookup, whereas GetXxjMatInfo below also
        /// requires a ZJClXmlItem.
        /// </summary>
        public XXJMaterial GetMatInfo(ClItem clItem)
        {
            XXJMaterial xxjmat = null;
            if (IsLyXxj)
                xxjmat = clItem.GetDeviceLyXxjMat(XxjDb);
            else
                xxjmat = clItem.GetXxjMat(XxjDb);

            return xxjmat;
        }

        public QDCommon.Utils.XxjDbHelper.XxjRow GetXxjMatInfo(ClItem clItem)
        {
            XXJMaterial xxjmat = null;
            if (IsLyXxj && clItem is RaldaZa.QD2013.Model.ZJClXmlItem)
                xxjmat = clItem.GetDeviceLyXxjMat(XxjDb);
            else
                xxjmat = clItem.GetXxjMat(XxjDb);

            // A row comes back only when DwRetMsg is OK, and null comes back otherwise.
            if (xxjmat.DwRetMsg == WebCanUsageErrCodes.OK)
            {
                return xxjmat.ConvertToRow();
            }
            return null;
        }

        /// <summary>
        /// Can only set IsLyXxj to true and never clears it.
        /// </summary>
        public void HasLyXxj(GcCatalog catalog)
        {
            if (catalog.GetIsLyDev() == true)
                IsLyXxj = true;
        }
    }
}
