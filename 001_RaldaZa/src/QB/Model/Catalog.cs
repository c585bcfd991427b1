using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using QB.Core.EnumType;

namespace QB.Model
{
    /// <summary>
    /// Under DataContract only DataMember properties serialize, and Json.NET follows the same
    /// opt-in; binary serialization through Serializable still writes every field.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    [DataContract]
    public partial class Catalog : EntityBase
    {
        int orderNumber;
        string xh;
        string position;
        string bh;
        string mc;
        string path;
        long? parentId;
        long? documentId;
        decimal gchj;
        ElementType elementType;
        /// <summary>
        /// All lists start null and nothing here creates them, so callers must assign a list before
        /// adding, and a missing list stays null after loading.
        /// </summary>
        List<Catalog> catalogs;
        List<XmItem> xmItems;
        List<IXmItem> xmItems2;
        List<ClItem> clItems;
        List<IClItem> clItems2;
        List<FyItemTable> fyitems;
        List<ZjcsItem> zjcsItems;
        List<XmItem> djcsItems;
        List<XmItem> csItems;
        List<JgclItem> jgclItems;
        List<GcfItem> gcfItems;
        List<QtfItem> qtfItems;
        List<ClItem> gljItems;
        List<QtxmItem> qtxmfItems;
        Dictionary<string, decimal> calcParamsDict;
        Document document;
        Catalog owner;
        bool isSelected;
        CatalogResultType catalogType;

        [DataMember]
        public int OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }
        [DataMember]
        public string XH
        {
            get { return xh; }
            set { xh = value; }
        }
        [DataMember]
        public string Position
        {
            get { return position; }
            set { position = value; }
        }
        [DataMember]
        public string BH
        {
            get { return bh; }
            set { bh = value; }
        }
        [DataMember]
        public string MC
        {
            get { return mc; }
            set { mc = value; }
        }
        [DataMember]
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        [DataMember]
        public long? ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }
        [DataMember]
        public long? DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }
        [DataMember]
        public decimal GCHJ
        {
            get { return gchj; }
            set { gchj = value; }
        }
        [DataMember]
        public ElementType ElementType
        {
            get { return elementType; }
            set { elementType = value; }
        }
        [DataMember]
        public List<Catalog> Catalogs
        {
            get { return catalogs; }
            set { catalogs = value; }
        }
        [DataMember]
        public List<XmItem> XmItems
        {
            get { return xmItems; }
            set { xmItems = value; }
        }
        /// <summary>
        /// Interface-typed list kept only in memory; it is null after any DataContract or JSON
        /// load.
        /// </summary>
        [IgnoreDataMember]
        public List<IXmItem> XmItems2
        {
            get { return xmItems2; }
            set { xmItems2 = value; }
        }
        [DataMember]
        public List<ClItem> ClItems
        {
            get { return clItems; }
            set { clItems = value; }
        }
        [IgnoreDataMember]
        public List<IClItem> ClItems2
        {
            get { return clItems2; }
            set { clItems2 = value; }
        }
        [DataMember]
        public List<FyItemTable> Fyitems
        {
            get { return fyitems; }
            set { fyitems = value; }
        }
        [DataMember]
        public List<ZjcsItem> ZjcsItems
        {
            get { return zjcsItems; }
            set { zjcsItems = value; }
        }
        /// <summary>
        /// 措施项目
        /// </summary>
        [DataMember]
        public List<XmItem> CsItems
        {
            get { return csItems; }
            set { csItems = value; }
        }
        /// <summary>
        /// Kind of this catalog node; XmCategory and QbInvalid nodes are left out of the item walks.
        /// </summary>
        [DataMember]
        public CatalogResultType CatalogType
        {
            get { return catalogType; }
            set { catalogType = value; }
        }
        [DataMember]
        public List<XmItem> DjcsItems
        {
            get { return djcsItems; }
            set { djcsItems = value; }
        }
        [DataMember]
        public List<JgclItem> JgclItems
        {
            get { return jgclItems; }
            set { jgclItems = value; }
        }
        /// <summary>
        /// No DataMember here, so GcfItems, QtfItems and GljItems are dropped by DataContract and
        /// JSON round trips.
        /// </summary>
        public List<GcfItem> GcfItems
        {
            get { return gcfItems; }
            set { gcfItems = value; }
        }
        public List<QtfItem> QtfItems
        {
            get { return qtfItems; }
            set { qtfItems = value; }
        }
        public List<ClItem> GljItems
        {
            get { return gljItems; }
            set { gljItems = value; }
        }
        [DataMember]
        public List<QtxmItem> QtxmfItems
        {
            get { return qtxmfItems; }
            set { qtxmfItems = value; }
        }
        /// <summary>
        /// Keys compare case-sensitively with the default comparer, also after deserialization.
        /// </summary>
        [DataMember]
        public Dictionary<string, decimal> CalcParamsDict
        {
            get { return calcParamsDict; }
            set { calcParamsDict = value; }
        }
        [DataMember]
        public Document Document
        {
            get { return document; }
            set { document = value; }
        }
        /// <summary>
        /// A sheet row's values by column (CatalogUnit the column's name: 编号, 名称, 单位, 工程量, 单价, 合价).
        /// </summary>
        [IgnoreDataMember]
        public List<CatalogColumnValue> CatalogValues { get; set; } = new List<CatalogColumnValue>();

        /// <summary>
        /// Owner points to the parent while the parent's Catalogs holds this child, so the
        /// serialized graph is cyclic when both are set.
        /// </summary>
        [DataMember]
        public Catalog Owner
        {
            get { return owner; }
            set { owner = value; }
        }
        /// <summary>
        /// Selection state only; not written by DataContract or JSON serialization.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
    
        /// <summary>
        /// 措施分部: a measure section (CSFBGC) rather than a bill section.
        /// </summary>
        [DataMember]
        public bool IsMeasures { get; set; }

        /// <summary>
        /// 标识: what kind of catalog this is ("单项工程", "GLOBAL_NOTE" for the laws and rules
        /// catalog); none is given by the exchange-file reader.
        /// </summary>
        [DataMember]
        public string Ident { get; set; }

        /// <summary>
        /// 设备层: a catalog that holds the equipment of its project.
        /// </summary>
        [DataMember]
        public bool IsSbLayer { get; set; }
    
        [NonSerialized]
        private List<QB.Core.DataModels.QdItemCompareResult> results;

        /// <summary>
        /// 对比结果: the comparison results of this catalog's items; not serialized.
        /// </summary>
        public List<QB.Core.DataModels.QdItemCompareResult> Results
        {
            get { return results; }
            set { results = value; }
        }

        /// <summary>
        /// A copy of the catalog whose sub-catalogs are copied too (the item lists are shared).
        /// </summary>
        public object DeepClone()
        {
            Catalog clone = (Catalog)MemberwiseClone();
            if (catalogs != null)
                clone.catalogs = catalogs.ConvertAll(c => (Catalog)c.DeepClone());
            return clone;
        }

        /// <summary>
        /// The bill items of the given type in this catalog and all its sub-catalogs, in file order.
        /// </summary>
        public List<T> FindAll<T>() where T : XmItem
        {
            List<T> found = new List<T>();
            if (xmItems != null)
                found.AddRange(xmItems.FindAll(item => item is T).ConvertAll(item => (T)item));
            if (catalogs != null)
                catalogs.ForEach(child => found.AddRange(child.FindAll<T>()));
            return found;
        }
        /// <summary>
        /// 层级: where the catalog stands among the catalogs of a standard list.
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        /// The catalog's children, theirs and so on, depth first.
        /// </summary>
        public IEnumerable<Catalog> AllSubCatalogs
        {
            get
            {
                if (Catalogs == null) yield break;
                foreach (Catalog child in Catalogs)
                {
                    yield return child;
                    foreach (Catalog sub in child.AllSubCatalogs)
                        yield return sub;
                }
            }
        }
        /// <summary>
        /// A copy of the catalog alone: its own (copied) lists of sub-catalogs and items, and no
        /// owner.
        /// </summary>
        public object Clone()
        {
            Catalog clone = (Catalog)MemberwiseClone();
            clone.catalogs = catalogs == null ? new List<Catalog>() : new List<Catalog>(catalogs);
            clone.XmItems = XmItems == null ? new List<XmItem>() : new List<XmItem>(XmItems);
            clone.owner = null;
            return clone;
        }

        /// <summary>The catalog's name (MC), empty when it has none.</summary>
        public string Name => MC ?? string.Empty;

        /// <summary>The catalog is the user's own (私有), not listed.</summary>
        public bool IsPrivate { get; set; }

        /// <summary>Kind of the catalog in the main-item settings (QDXM bills, BFFX materials, CSXM measures).</summary>
        public CatalogType Kind { get; set; }

        /// <summary>
        /// The sum of one fee over the bill items of the catalog and all its sub-catalogs: ZM 合价,
        /// ZMR 人工, ZMZ 材料, ZMJJ 机械, ZMS 设备, ZMQY 管理费, ZMQT 利润, ZMZY 规费, ZMZZJ 税金.
        /// </summary>
        public decimal CalcTotalValue(ZMType type)
        {
            Func<XmItem, decimal> fee;
            switch (type)
            {
                case ZMType.ZMR: fee = x => x.RGF; break;
                case ZMType.ZMZ: fee = x => x.CLF; break;
                case ZMType.ZMJJ: fee = x => x.JXF; break;
                case ZMType.ZMS: fee = x => x.SBF; break;
                case ZMType.ZMQY: fee = x => x.QGF; break;
                case ZMType.ZMQT: fee = x => x.LR; break;
                case ZMType.ZMZY: fee = x => x.GF; break;
                case ZMType.ZMZZJ: fee = x => x.SJ; break;
                default: fee = x => x.HJ; break;
            }
            return new[] { this }.Concat(AllSubCatalogs).Where(c => c.XmItems != null).SelectMany(c => c.XmItems).Sum(fee);
        }
    }
}
